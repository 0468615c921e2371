/*
 * Declares the managed view of a COM control whose operations act on images identified by integer
 * handles: filters, area statistics, geometric edits, and drawing of text, lines and shapes.
 * VideoOCXToolsClass is the creatable class, and _DVideoOCXTools is the dispatch interface through
 * which each call reaches the control by its DispId. VideoOCXTools lets callers write new
 * VideoOCXTools(), and the event interfaces link to the provider declared alongside. No method
 * here has a managed body, so every result comes from the control itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace VIDEOOCXTOOLSLib
{
	/// <summary>
	/// ComImport with the Guid makes new create the COM object by that class ID through the
	/// runtime. FLicensed marks the class as requiring a license to create, and FControl marks it
	/// as a control. The ComSourceInterfaces string names _DVideoOCXToolsEvents as the only source
	/// interface, ended by the double null.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("VIDEOOCXTOOLSLib._DVideoOCXToolsEvents\0\0")]
	[Guid("523EF5C0-2E8B-44C0-94F4-C6981B3D0C07")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
	[ComImport]
	public class VideoOCXToolsClass : _DVideoOCXTools, VideoOCXTools, _DVideoOCXToolsEvents_Event
	{
		/// <summary>
		/// Each extern member has no managed body; InternalCall with the Runtime code type lets the
		/// runtime route the call to the COM object. PreserveSig makes the declared bool the
		/// method's own result, so a false return comes back as a value to check rather than being
		/// thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		[PreserveSig]
		public virtual extern bool SobelMagnitude(int sourceimagehandle, int resultimagehandle);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		[PreserveSig]
		public virtual extern bool SobelDirection(int sourceimagehandle, int resultimagehandle, int directionimagehandle);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(3)]
		[PreserveSig]
		public virtual extern bool Motion(int sourceimagehandle, int resultimagehandle);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		[DispId(4)]
		public virtual extern bool Difference(int source1imagehandle, int source2imagehandle, int resultimagehandle);

		/// <summary>
		/// Threshold and the limits of Normalize are short, so values must fit in -32768 to 32767.
		/// An int argument needs an explicit cast, which wraps in an unchecked context, e.g.
		/// (short)40000 becomes -25536.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		[PreserveSig]
		public virtual extern bool Threshold(int sourceimagehandle, short Threshold, int resultimagehandle);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		public virtual extern bool Normalize(int sourceimagehandle, short min, short max, int resultimagehandle);

		/// <summary>
		/// The string is converted to a BSTR for the call and freed by the marshaler afterwards;
		/// SetTextStyle passes its font name the same way.
		/// </summary>
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(7)]
		public virtual extern bool DrawText(int image, [MarshalAs(UnmanagedType.BStr)] string text, int x, int y);

		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(8)]
		public virtual extern bool DrawDateTime(int image, int x, int y);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		[DispId(9)]
		public virtual extern bool SetTextStyle(int image, [MarshalAs(UnmanagedType.BStr)] string fontname, short fontsize, short colorred, short colorgreen, short colorblue);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		[DispId(10)]
		public virtual extern bool DrawCrosshair(int imagehandle, int x, int y, int r, int g, int b);

		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(11)]
		public virtual extern bool DrawLine(int imagehandle, int x0, int y0, int x1, int y1, int r, int g, int b);

		/// <summary>
		/// SumArea, MeanArea and CountPixel return the control's computed int directly, unlike the
		/// bool-returning operations that report only success or failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(12)]
		[PreserveSig]
		public virtual extern int SumArea(int imagehandle, int x0, int y0, int x1, int y1);

		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(13)]
		public virtual extern int MeanArea(int imagehandle, int x0, int y0, int x1, int y1);

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		public virtual extern bool Scale(int image, int scaled_image);

		/// <summary>
		/// SetTextBackground, Invert and SetLineWidth return void, so the caller gets no success
		/// flag from them.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		public virtual extern void SetTextBackground(int imagehandle, int backgroundmode, int r, int g, int b);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		[DispId(16)]
		public virtual extern bool DrawRectangle(int imagehandle, int x0, int y0, int x1, int y1, int r, int g, int b);

		[DispId(17)]
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Invert(int imagehandle);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		public virtual extern bool Resize(int image, int scaled_image);

		[PreserveSig]
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool Crop(int source_image, int x0, int y0, int x1, int y1, int target_image);

		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(20)]
		public virtual extern bool SetRange(int image, int bottom, int top, int value);

		[DispId(21)]
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int CountPixel(int imagehandle, int x0, int y0, int x1, int y1, int min, int max);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(22)]
		[PreserveSig]
		public virtual extern bool DrawCircle(int imagehandle, int x0, int y0, int radius, int r, int g, int b);

		/// <summary>
		/// SetLineWidth and GetLineWidth take no image handle, so the width belongs to the control
		/// instance rather than being passed with a particular image.
		/// </summary>
		[DispId(23)]
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetLineWidth(int width);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		[DispId(24)]
		public virtual extern int GetLineWidth();

		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(25)]
		public virtual extern bool Rotate(int imagehandle, int centerx, int centery, int angle, int r, int g, int b);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(26)]
		[PreserveSig]
		public virtual extern bool Flip(int imagehandle, int direction);

		/// <summary>
		/// -552 is the standard ActiveX dispatch ID for showing an About box.
		/// </summary>
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		public virtual extern void AboutBox();
	}

	/// <summary>
	/// A pure dispatch interface: every call goes through IDispatch by DispId, so the IDs and
	/// parameter types must match the control's type library, while member order does not matter.
	/// FHidden keeps it out of type browsers. VideoOCXTools carries the same Guid, so both views
	/// resolve to one interface.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("7CDA7114-FB1F-4ED3-BFE1-B5E133E22A7A")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface _DVideoOCXTools
	{
		/// <summary>
		/// These DispIds repeat those on VideoOCXToolsClass one for one (1 to 26, plus -552); keep
		/// both lists identical when editing either.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		bool SobelMagnitude(int sourceimagehandle, int resultimagehandle);

		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		bool SobelDirection(int sourceimagehandle, int resultimagehandle, int directionimagehandle);

		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(3)]
		bool Motion(int sourceimagehandle, int resultimagehandle);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		bool Difference(int source1imagehandle, int source2imagehandle, int resultimagehandle);

		/// <summary>
		/// The parameter named Threshold shares the method's name, which C# allows; dispatch uses
		/// DispId 5, not the name.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		bool Threshold(int sourceimagehandle, short Threshold, int resultimagehandle);

		[PreserveSig]
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool Normalize(int sourceimagehandle, short min, short max, int resultimagehandle);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(7)]
		[PreserveSig]
		bool DrawText(int image, [MarshalAs(UnmanagedType.BStr)] string text, int x, int y);

		[DispId(8)]
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool DrawDateTime(int image, int x, int y);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		[DispId(9)]
		bool SetTextStyle(int image, [MarshalAs(UnmanagedType.BStr)] string fontname, short fontsize, short colorred, short colorgreen, short colorblue);

		[PreserveSig]
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool DrawCrosshair(int imagehandle, int x, int y, int r, int g, int b);

		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(11)]
		bool DrawLine(int imagehandle, int x0, int y0, int x1, int y1, int r, int g, int b);

		/// <summary>
		/// SumArea is DispId 12 and MeanArea is 13; because dispatch is by ID, swapping the two
		/// numbers would call the other operation with the same five arguments.
		/// </summary>
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(12)]
		int SumArea(int imagehandle, int x0, int y0, int x1, int y1);

		[DispId(13)]
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int MeanArea(int imagehandle, int x0, int y0, int x1, int y1);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		[DispId(14)]
		bool Scale(int image, int scaled_image);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(15)]
		[PreserveSig]
		void SetTextBackground(int imagehandle, int backgroundmode, int r, int g, int b);

		[PreserveSig]
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool DrawRectangle(int imagehandle, int x0, int y0, int x1, int y1, int r, int g, int b);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		[DispId(17)]
		void Invert(int imagehandle);

		[DispId(18)]
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool Resize(int image, int scaled_image);

		[PreserveSig]
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool Crop(int source_image, int x0, int y0, int x1, int y1, int target_image);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		[DispId(20)]
		bool SetRange(int image, int bottom, int top, int value);

		[PreserveSig]
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int CountPixel(int imagehandle, int x0, int y0, int x1, int y1, int min, int max);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		[DispId(22)]
		bool DrawCircle(int imagehandle, int x0, int y0, int radius, int r, int g, int b);

		/// <summary>
		/// SetLineWidth (23) and GetLineWidth (24) are the only setter and getter pair here; the
		/// other Set methods have no matching read-back.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		void SetLineWidth(int width);

		[DispId(24)]
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int GetLineWidth();

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		bool Rotate(int imagehandle, int centerx, int centery, int angle, int r, int g, int b);

		/// <summary>
		/// Flip takes direction as a plain int; the values it accepts are defined by the control,
		/// not by this declaration.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[PreserveSig]
		bool Flip(int imagehandle, int direction);

		[PreserveSig]
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void AboutBox();
	}

	/// <summary>
	/// Coclass interface: new VideoOCXTools() creates VideoOCXToolsClass.
	/// </summary>
	[CoClass(typeof(VideoOCXToolsClass))]
	[Guid("7CDA7114-FB1F-4ED3-BFE1-B5E133E22A7A")]
	[ComImport]
	public interface VideoOCXTools : _DVideoOCXTools, _DVideoOCXToolsEvents_Event
	{
	}

	/// <summary>
	/// Outgoing event interface of the control; it declares no events.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("2B7F74AB-1633-4E88-93BB-8BFFBDDC550B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface _DVideoOCXToolsEvents
	{
	}

	/// <summary>
	/// ComEventInterface links this managed event interface to _DVideoOCXToolsEvents and to
	/// _DVideoOCXToolsEvents_EventProvider, which the runtime uses to reach the connection point
	/// when events are subscribed. Since no members are declared, there is nothing to subscribe to.
	/// ComVisible(false) keeps the interface out of COM.
	/// </summary>
	[ComEventInterface(typeof(_DVideoOCXToolsEvents), typeof(_DVideoOCXToolsEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _DVideoOCXToolsEvents_Event
	{
	}
}
