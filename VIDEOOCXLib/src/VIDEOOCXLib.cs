/*
 * Declares managed bindings for a video capture and playback ActiveX control, so that .NET code
 * can drive it through COM automation. _DVideoOCX holds the control's properties and methods, each
 * reached through IDispatch by its DispId. _DVideoOCXEvents describes the callbacks the control
 * fires. VideoOCX joins both into one type that can be created with new, and
 * _DVideoOCXEvents_Event with its event provider turns the COM callbacks into ordinary .NET events
 * typed by the delegates at the end. Images and JPEG buffers travel as plain int handles that one
 * call returns and later calls take.
 */
namespace VIDEOOCXLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The interface is dispatch-only, so each call is looked up by its DispId and not by its
    /// position. Members may be reordered here, but every DispId must match the control's own
    /// numbering, or a call reaches the wrong member or fails.
    /// </summary>
    [Guid("A91E1E77-6AE7-11D4-AD08-A8AB2E818B70"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(0x1010), ComImport]
    public interface _DVideoOCX
    {
        /// <summary>
        /// Driver, Mode and Audio are properties, so reading or assigning one becomes a property
        /// get or put on its DispId.
        /// </summary>
        [DispId(1)]
        int Driver { get; set; }
        [DispId(2)]
        int Mode { get; set; }
        [DispId(3)]
        bool Audio { get; set; }
        /// <summary>
        /// Many calls declare only a bool result, so callers must check the return value.
        /// GetLastErrorNum and GetLastErrorString are the members that expose an error number and
        /// text.
        /// </summary>
        [DispId(8)]
        bool ShowDriverDlg();
        [DispId(9)]
        bool Start();
        [DispId(10)]
        bool Stop();
        [DispId(11)]
        bool ShowDisplayDlg();
        [DispId(12)]
        bool ShowFormatDlg();
        [DispId(13)]
        void Rewind();
        [DispId(14)]
        bool Next();
        [DispId(15)]
        bool Back();
        [DispId(0x10)]
        void SetErrorMessages([In] bool flag);
        [DispId(0x11)]
        int GetLen();
        [DispId(0x12)]
        bool SetOverlay([In] bool flag);
        [DispId(0x13)]
        bool Close();
        [DispId(20)]
        int GetFrameNumber();
        [DispId(0x15)]
        int GetWidth();
        [DispId(0x16)]
        int GetHeight();
        [DispId(0x17)]
        bool SetPreview([In] bool flag);
        /// <summary>
        /// The source point goes in by value and the result comes back through the two ref
        /// arguments, which are marshaled in both directions.
        /// </summary>
        [DispId(0x18)]
        void Transform([In] int sx, [In] int sy, ref int dx, ref int dy);
        [DispId(0x19)]
        void ShowRectangle([In] int x0, [In] int y0, [In] int x1, [In] int y1);
        /// <summary>
        /// Every string parameter here is marshaled as a BSTR, COM's length-prefixed string, so a
        /// managed string is converted on each call.
        /// </summary>
        [DispId(0x1a)]
        bool InitFromFile([MarshalAs(UnmanagedType.BStr), In] string filename);
        [DispId(0x1b)]
        bool ShowInfoDlg();
        [DispId(0x1c)]
        int GetFPS();
        [DispId(0x1d)]
        bool SetResolution([In] int width, [In] int height);
        [DispId(30)]
        bool Init();
        [DispId(0x1f)]
        void Show([In] int image);
        [DispId(0x20)]
        bool SaveBMP([In] int image, [MarshalAs(UnmanagedType.BStr), In] string name);
        [DispId(0x21)]
        void ReleaseImageHandle([In] int image);
        /// <summary>
        /// Image handles are plain ints, whether returned by these getters or by
        /// CreateColorImageHandle and CreateGrayImageHandle. Capture, SaveBMP, ToGray and others
        /// take them, so the compiler cannot tell a gray handle from a color one or from any other
        /// int.
        /// </summary>
        [DispId(0x22)]
        int GetGrayImageHandle();
        [DispId(0x23)]
        int GetColorImageHandle();
        [DispId(0x24)]
        int GetDataPointer([In] int imagehandle);
        [DispId(0x25)]
        bool CaptureStripe([In] int imagehandle, [In] int startrow, [In] int num);
        [DispId(0x26)]
        int Capture([In] int imagehandle);
        [DispId(0x27)]
        int GetDataSize();
        /// <summary>
        /// Width, height and data size come back together through the ref arguments. GetImageWidth,
        /// GetImageHeight and GetImageDataSize each return one of the three.
        /// </summary>
        [DispId(40)]
        void GetImageInfo([In] int imagehandle, ref int width, ref int height, ref int datasize);
        [DispId(0x29)]
        int GetImageWidth([In] int imagehandle);
        [DispId(0x2a)]
        int GetImageHeight([In] int imagehandle);
        [DispId(0x2b)]
        int GetImageDataSize([In] int imagehandle);
        [DispId(0x2c)]
        int GetLastErrorNum();
        /// <summary>
        /// The returned BSTR is converted by the marshaler into a managed string.
        /// </summary>
        [DispId(0x2d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastErrorString();
        [DispId(0x2e)]
        bool ShowSourceDlg();
        [DispId(0x2f)]
        bool ToGray([In] int colorimagehandle, [In] int grayimagehandle);
        [DispId(0x30)]
        bool AVISaveFrameClose();
        [DispId(0x31)]
        bool AVISaveFrameAdd([In] int imagehandle);
        [DispId(50)]
        bool AVISaveFrameSetFps([In] int framerate);
        /// <summary>
        /// AVISaveFrameInit takes an image handle along with the file name. AVISaveFrameAdd then
        /// takes one handle per frame, and AVISaveFrameClose takes none.
        /// </summary>
        [DispId(0x33)]
        bool AVISaveFrameInit([MarshalAs(UnmanagedType.BStr), In] string filename, [In] int imagehandle, [In] bool compressiondialog);
        [DispId(0x34)]
        bool AVISaveFrameSetSpeed([In] int scale);
        [DispId(0x35)]
        int CreateColorImageHandle([In] int width, [In] int height);
        [DispId(0x36)]
        int CreateGrayImageHandle([In] int width, [In] int height);
        [DispId(0x37)]
        bool AVISaveFrameShowCompressionDlg([In] int imagehandle);
        [DispId(0x38)]
        bool AVISaveFrameSetCompression([In] int imagehandle, [MarshalAs(UnmanagedType.BStr), In] string fourcc, [In] int quality);
        [DispId(0x39)]
        bool ToClipboard([In] int imagehandle);
        [DispId(0x3a)]
        bool CaptureToClipboard();
        [DispId(0x3b)]
        bool SaveJPEG([In] int imagehandle, [In] int quality, [MarshalAs(UnmanagedType.BStr), In] string filename);
        /// <summary>
        /// The result comes back as a COM interface pointer typed as stdole.StdPicture, which the
        /// runtime wraps before returning it.
        /// </summary>
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture ToPicture([In] int imagehandle);
        [DispId(0x3d)]
        bool AVISaveMovieShowAudioDlg();
        [DispId(0x3e)]
        bool AVISaveMovieStart();
        [DispId(0x3f)]
        bool AVISaveMovieInit([MarshalAs(UnmanagedType.BStr), In] string filename);
        [DispId(0x40)]
        bool AVISaveMovieStop();
        [DispId(0x41)]
        bool AVISaveMovieShowCompressionDlg();
        [DispId(0x42)]
        bool AVISaveMovieClose();
        [DispId(0x43)]
        void GetVersion([MarshalAs(UnmanagedType.BStr), In] string versionstring);
        /// <summary>
        /// The frame rate is a float, marshaled as a 4-byte single, unlike the int taken by
        /// AVISaveFrameSetFps.
        /// </summary>
        [DispId(0x44)]
        void AVISaveMovieSetFrameRate([In] float framespersecond);
        [DispId(0x45)]
        bool ReleaseMatrixToImageHandle([In] int imagehandle);
        [DispId(70)]
        bool ReleaseMatrix();
        /// <summary>
        /// UnmanagedType.Struct on an object return means the value arrives as a VARIANT, and the
        /// marshaler turns it into the matching managed object. Callers must cast the result
        /// themselves.
        /// </summary>
        [DispId(0x47)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMatrix([In] int imagehandle);
        [DispId(0x48)]
        bool Seek([In] int framenumber);
        [DispId(0x49)]
        bool ShowInWindow([In] int imagehandle, [In] int window, [In] int left, [In] int top, [In] int width, [In] int height);
        [DispId(0x4a)]
        int GetDriverCount();
        [DispId(0x4b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDriverName([In] int drivernum);
        [DispId(0x4c)]
        bool Initialize();
        [DispId(0x4d)]
        bool GetColorBands([In] int colorimage, [In] int redimage, [In] int greenimage, [In] int blueimage);
        [DispId(0x4e)]
        bool AVIPlaybackMovieInit([MarshalAs(UnmanagedType.BStr), In] string filename);
        [DispId(0x4f)]
        bool AVIPlaybackMovieStart();
        [DispId(80)]
        bool AVIPlaybackMovieStop();
        [DispId(0x51)]
        bool AVIPlaybackMovieClose();
        [DispId(0x52)]
        bool AVIPlaybackMovieRewind();
        [DispId(0x53)]
        int AVIPlaybackMovieGetHeight();
        [DispId(0x54)]
        int AVIPlaybackMovieGetWidth();
        [DispId(0x55)]
        int AVIPlaybackMovieGetLen();
        [DispId(0x56)]
        int AVIPlaybackGetPosition();
        /// <summary>
        /// Like GetMatrix, this returns a VARIANT, and its byte count is written to size.
        /// ToJPEGPointer gives the same size output but returns an int handle instead, and that
        /// handle is what ReleaseJPEGPointer takes.
        /// </summary>
        [DispId(0x57)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ToJPEGArray([In] int imagehandle, [In] int quality, ref int size);
        [DispId(0x58)]
        int ToJPEGPointer([In] int imagehandle, [In] int quality, ref int size);
        [DispId(0x59)]
        bool ReleaseJPEGPointer([In] int jpeghandle);
        [DispId(90)]
        bool Capture2([In] int imagehandle);
        [DispId(0x5b)]
        void Show2([In] int imagehandle);
    }

    /// <summary>
    /// Source interface: the control calls these methods on a sink. Managed code does not call
    /// them; it subscribes through _DVideoOCXEvents_Event instead.
    /// </summary>
    [Guid("A91E1E78-6AE7-11D4-AD08-A8AB2E818B70"), TypeLibType(0x1000), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface _DVideoOCXEvents
    {
        /// <summary>
        /// -605, -606 and -607 are the standard OLE stock DispIds for MouseDown, MouseMove and
        /// MouseUp. Button and Shift carry mouse-button and modifier-key bits, and x and y are
        /// pixel coordinates, aliased to the stdole pixel types.
        /// </summary>
        [DispId(-605)]
        void MouseDown([In] short Button, [In] short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-606)]
        void MouseMove([In] short Button, [In] short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-607)]
        void MouseUp([In] short Button, [In] short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        /// <summary>
        /// Paint and PlaybackEnded use the control's own DispIds 1 and 2. These may repeat numbers
        /// from _DVideoOCX, because each interface numbers its members separately.
        /// </summary>
        [DispId(1)]
        void Paint();
        [DispId(2)]
        void PlaybackEnded();
    }

    /// <summary>
    /// Coclass interface: new VideoOCX() creates VideoOCXClass.
    /// </summary>
    [Guid("A91E1E77-6AE7-11D4-AD08-A8AB2E818B70"), CoClass(typeof(VideoOCXClass)), ComImport]
    public interface VideoOCX : _DVideoOCX, _DVideoOCXEvents_Event
    {
    }

    /// <summary>
    /// The control's events as .NET events; the event provider connects them to _DVideoOCXEvents.
    /// </summary>
    [ComEventInterface(typeof(_DVideoOCXEvents), typeof(_DVideoOCXEvents_EventProvider)), TypeLibType(0x10), ComVisible(false)]
    public interface _DVideoOCXEvents_Event
    {
        /// <summary>
        /// Each event matches one method of _DVideoOCXEvents by name and delegate signature.
        /// ComEventInterface sends the add and remove accessors to _DVideoOCXEvents_EventProvider,
        /// which ties handlers to the control's connection point.
        /// </summary>
        event _DVideoOCXEvents_MouseDownEventHandler MouseDown;
        event _DVideoOCXEvents_MouseMoveEventHandler MouseMove;
        event _DVideoOCXEvents_MouseUpEventHandler MouseUp;
        event _DVideoOCXEvents_PaintEventHandler Paint;
        event _DVideoOCXEvents_PlaybackEndedEventHandler PlaybackEnded;
    }

    internal sealed partial class _DVideoOCXEvents_EventProvider
    {
        /// <summary>
        /// Each explicit accessor forwards its handler to the provider's add_ or remove_ method of
        /// the same event name, so subscribing through the interface and through the provider take
        /// one path.
        /// </summary>
        event _DVideoOCXEvents_MouseDownEventHandler _DVideoOCXEvents_Event.MouseDown { add { add_MouseDown(value); } remove { remove_MouseDown(value); } }
        event _DVideoOCXEvents_MouseMoveEventHandler _DVideoOCXEvents_Event.MouseMove { add { add_MouseMove(value); } remove { remove_MouseMove(value); } }
        event _DVideoOCXEvents_MouseUpEventHandler _DVideoOCXEvents_Event.MouseUp { add { add_MouseUp(value); } remove { remove_MouseUp(value); } }
        event _DVideoOCXEvents_PaintEventHandler _DVideoOCXEvents_Event.Paint { add { add_Paint(value); } remove { remove_Paint(value); } }
        event _DVideoOCXEvents_PlaybackEndedEventHandler _DVideoOCXEvents_Event.PlaybackEnded { add { add_PlaybackEnded(value); } remove { remove_PlaybackEnded(value); } }
    }

    /// <summary>
    /// Each mouse delegate repeats the parameters of its _DVideoOCXEvents method in order and type,
    /// so the control's arguments can reach handlers unchanged. ComVisible(false) keeps these
    /// delegates out of any COM export.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVideoOCXEvents_MouseDownEventHandler([In] short Button, [In] short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [ComVisible(false)]
    public delegate void _DVideoOCXEvents_MouseMoveEventHandler([In] short Button, [In] short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [ComVisible(false)]
    public delegate void _DVideoOCXEvents_MouseUpEventHandler([In] short Button, [In] short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    /// <summary>
    /// Paint and PlaybackEnded take no arguments, matching their parameterless event methods.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVideoOCXEvents_PaintEventHandler();

    [ComVisible(false)]
    public delegate void _DVideoOCXEvents_PlaybackEndedEventHandler();
}
