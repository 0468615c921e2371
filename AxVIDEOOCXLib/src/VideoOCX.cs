/*
 * Makes the capture control usable as a Windows Forms control. The AxHost base creates the control
 * for the CLSID given to its constructor and then calls AttachInterfaces, which stores the
 * control's _DVideoOCX interface in ocx. Each property and method then forwards its arguments
 * straight to ocx and returns the control's result. Before forwarding, each one throws
 * InvalidActiveXStateException, naming the member and its kind, whenever ocx is null. Image
 * handles are plain ints from GetColorImageHandle or GetGrayImageHandle. The caller passes them to
 * Capture, ToGray, ToPicture and the AVISaveFrame methods and hands them back through
 * ReleaseImageHandle. ToPicture is the one member that converts what the control returns.
 */
namespace AxVIDEOOCXLib
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;

  /// <summary>
  /// This class wraps the actual OCX from VideoOCX
  /// </summary>
  [AxHost.ClsidAttribute("{a91e1e79-6ae7-11d4-ad08-a8ab2e818b70}")]
  [DesignTimeVisible(true)]
  public class AxVideoOCX : AxHost
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public AxVideoOCX() : base("a91e1e79-6ae7-11d4-ad08-a8ab2e818b70")
    {
    }
    
    /// <summary>
    /// OCX specific property
    /// </summary>
    public virtual System.Int32 Driver
    {
      get
      {
        // The null check runs before any use of ocx. A read of Driver before the control is
        // attached therefore fails with the AxHost exception carrying "Driver" and PropertyGet,
        // not with a NullReferenceException.
        if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Driver", AxHost.ActiveXInvokeKind.PropertyGet);
        // The wrapper caches nothing, so each read asks the control and gets whatever the control
        // holds at that moment.
        return ocx.Driver;
      }
      set
      {
        // The setter passes PropertySet as the kind, so the exception tells a failed write apart
        // from a failed read of the same property.
        if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Driver", AxHost.ActiveXInvokeKind.PropertySet);
        // The value goes to the control unchecked; any range limit is left to the control.
        ocx.Driver = value;
      }
    }
    
    /// <summary>
    /// OCX specific property
    /// </summary>
    public virtual System.Int32 Mode
    {
      get
      {
        // Mode follows the same pattern as Driver: check ocx, then read straight from the control
        // with no copy kept here.
        if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Mode", AxHost.ActiveXInvokeKind.PropertyGet);
        return ocx.Mode;
      }
      set
      {
        if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Mode", AxHost.ActiveXInvokeKind.PropertySet);
        ocx.Mode = value;
      }
    }
    
    /// <summary>
    /// OCX specific property
    /// </summary>
    public virtual System.Boolean Audio
    {
      get
      {
        if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Audio", AxHost.ActiveXInvokeKind.PropertyGet);
        return ocx.Audio;
      }
      set
      {
        // Audio is a Boolean, but the guard is the same: no control, no access, whichever way the
        // flag is set.
        if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Audio", AxHost.ActiveXInvokeKind.PropertySet);
        ocx.Audio = value;
      }
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Int32 GetDriverCount ()
    {
      // Methods pass MethodInvoke as the kind, together with their own name, so the message shows
      // which call came too early.
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("GetDriverCount", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Int32 returnValue = ocx.GetDriverCount();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Init ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Init", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The Boolean from the control is handed back as is. The wrapper neither throws on false nor
      // fetches error text, so any follow-up such as GetLastErrorString is the caller's to make.
      System.Boolean returnValue = ocx.Init();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean SetResolution (System.Int32 width, System.Int32 height)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("SetResolution", AxHost.ActiveXInvokeKind.MethodInvoke);
      // Width and height go to the control unchecked, zero and negative values included. Whether
      // the size was taken shows only in the returned Boolean.
      System.Boolean returnValue = ocx.SetResolution(width, height);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Start ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Start", AxHost.ActiveXInvokeKind.MethodInvoke);
      // Start, Stop and Close return the control's Boolean unchanged, like Init. Nothing here
      // enforces the order in which they are called.
      System.Boolean returnValue = ocx.Start();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Stop ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Stop", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.Stop();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Close ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Close", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.Close();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.String GetLastErrorString ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("GetLastErrorString", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.String returnValue = ocx.GetLastErrorString();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Int32 GetColorImageHandle ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("GetColorImageHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The returned int is a handle the wrapper keeps no record of. The caller must carry it to
      // Capture, ToGray, ToPicture or the AVISaveFrame methods, and later give it back through
      // ReleaseImageHandle.
      System.Int32 returnValue = ocx.GetColorImageHandle();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Int32 GetGrayImageHandle ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("GetGrayImageHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
      // A gray handle comes from the control the same way as a color one. ToGray then takes one
      // handle of each kind.
      System.Int32 returnValue = ocx.GetGrayImageHandle();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual void ReleaseImageHandle (System.Int32 image)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("ReleaseImageHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
      // Nothing comes back from the control here, so the caller gets no sign of whether the handle
      // was known.
      ocx.ReleaseImageHandle(image);
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Int32 GetImageWidth (System.Int32 imagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("GetImageWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
      // Width and height are asked for per handle, so a color image and a gray image can be
      // measured separately.
      System.Int32 returnValue = ocx.GetImageWidth(imagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Int32 GetImageHeight (System.Int32 imagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("GetImageHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Int32 returnValue = ocx.GetImageHeight(imagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Int32 Capture (System.Int32 imagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Capture", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The handle is passed on and the control's Int32 result is returned unexamined. The wrapper
      // does not test it against zero or any other value.
      System.Int32 returnValue = ocx.Capture(imagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean ToGray (System.Int32 colorimagehandle, System.Int32 grayimagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("ToGray", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The argument order is color handle first and gray handle second, exactly as the control's
      // ToGray takes them.
      System.Boolean returnValue = ocx.ToGray(colorimagehandle, grayimagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Drawing.Image ToPicture (System.Int32 imagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("ToPicture", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The control hands back an OLE picture; AxHost turns it into a .NET image.
      System.Drawing.Image returnValue = GetPictureFromIPicture(ocx.ToPicture(imagehandle));
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean SetPreview (System.Boolean flag)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("SetPreview", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.SetPreview(flag);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean AVISaveFrameSetCompression (System.Int32 imagehandle, System.String fourcc, System.Int32 quality)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("AVISaveFrameSetCompression", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The fourcc string and quality go through as given, with the image handle alongside. Any
      // check on the code or range is the control's.
      System.Boolean returnValue = ocx.AVISaveFrameSetCompression(imagehandle, fourcc, quality);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean AVISaveFrameShowCompressionDlg (System.Int32 imagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("AVISaveFrameShowCompressionDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.AVISaveFrameShowCompressionDlg(imagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean AVISaveFrameSetFps (System.Int32 framerate)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("AVISaveFrameSetFps", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.AVISaveFrameSetFps(framerate);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean AVISaveFrameInit (System.String filename, System.Int32 imagehandle, System.Boolean compressiondialog)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("AVISaveFrameInit", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The file name goes to the control as given, relative paths included. The image handle and
      // the dialog flag travel with it in the same call.
      System.Boolean returnValue = ocx.AVISaveFrameInit(filename, imagehandle, compressiondialog);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean AVISaveFrameAdd (System.Int32 imagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("AVISaveFrameAdd", AxHost.ActiveXInvokeKind.MethodInvoke);
      // Each call hands one image handle to the control. The wrapper keeps no count of the frames
      // added.
      System.Boolean returnValue = ocx.AVISaveFrameAdd(imagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean AVISaveFrameClose ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("AVISaveFrameClose", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.AVISaveFrameClose();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean ShowInfoDlg ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("ShowInfoDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
      // ShowInfoDlg, ShowFormatDlg, ShowSourceDlg and ShowDriverDlg each forward with no arguments
      // and return the control's Boolean.
      System.Boolean returnValue = ocx.ShowInfoDlg();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean ShowFormatDlg ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("ShowFormatDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.ShowFormatDlg();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean ShowSourceDlg ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("ShowSourceDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.ShowSourceDlg();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean ShowDriverDlg ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("ShowDriverDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.ShowDriverDlg();
      return returnValue;
    }

    /// <summary>
    /// Attaches to the OCX.
    /// </summary>
    protected override void AttachInterfaces()
    {
      try
      {
        // The cast sits in a try block that swallows every exception, an InvalidCastException
        // included. On failure ocx keeps its earlier value, null on first attach, so later calls
        // throw InvalidActiveXStateException instead of failing here.
        ocx = (VIDEOOCXLib._DVideoOCX) GetOcx();
      }
      catch (Exception )
      {
      }
    }

    /// <summary>
    /// Null until AttachInterfaces succeeds; every public member checks it first.
    /// </summary>
    private VIDEOOCXLib._DVideoOCX ocx;

  } // AxVideoOCX

}
