/*
 * Exposes an ActiveX image-processing and drawing control to Windows Forms by deriving from AxHost
 * and naming the control's CLSID. AxHost creates the COM object, then calls AttachInterfaces,
 * which stores the control's dispatch interface in the ocx field. Each public method first checks
 * that field and then forwards its arguments unchanged to the same-named COM method, returning the
 * control's result. CreateSink connects an AxVideoOCXToolsEventMulticaster to the control's event
 * interface through a connection point, and DetachSink disconnects that connection again. Images
 * are passed around only as Int32 handles, so the wrapper never touches pixel data itself.
 */
namespace AxVIDEOOCXTOOLSLib
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;

  /// <summary>
  /// This class wraps the actual OCX from VideoOCXTools
  /// </summary>
  [AxHost.ClsidAttribute("{523ef5c0-2e8b-44c0-94f4-c6981b3d0c07}")]
  [DesignTimeVisible(true)]
  public class AxVideoOCXTools : AxHost
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public AxVideoOCXTools() : base("523ef5c0-2e8b-44c0-94f4-c6981b3d0c07")
    {
      // The base constructor receives the CLSID without braces. Registering AboutBox here lets the
      // AxHost designer and property grid show the control's own about dialog.
      SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean SobelMagnitude (System.Int32 sourceimagehandle, System.Int32 resultimagehandle)
    {
      // Calling any wrapper method before AttachInterfaces has set ocx throws
      // InvalidActiveXStateException instead of a NullReferenceException. This also happens when
      // GetOcx failed, because AttachInterfaces swallows that failure and leaves the field null.
      // The name passed in tells the caller which member was invoked.
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("SobelMagnitude", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The handles are plain integers owned by the control. Nothing checks them on this side, so
      // a stale or unknown handle is only reported through the control's Boolean result or a COM
      // exception.
      System.Boolean returnValue = ocx.SobelMagnitude(sourceimagehandle, resultimagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean SobelDirection (System.Int32 sourceimagehandle, System.Int32 resultimagehandle, System.Int32 directionimagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("SobelDirection", AxHost.ActiveXInvokeKind.MethodInvoke);
      // Unlike SobelMagnitude, this call takes a third handle, so three image handles travel to
      // the control in the order source, result, direction.
      System.Boolean returnValue = ocx.SobelDirection(sourceimagehandle, resultimagehandle, directionimagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Motion (System.Int32 sourceimagehandle, System.Int32 resultimagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Motion", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.Motion(sourceimagehandle, resultimagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Difference (System.Int32 source1imagehandle, System.Int32 source2imagehandle, System.Int32 resultimagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Difference", AxHost.ActiveXInvokeKind.MethodInvoke);
      // Two source handles and one result handle are forwarded in that order. Swapping the sources
      // reaches the control unchanged, because the wrapper does not reorder or validate them.
      System.Boolean returnValue = ocx.Difference(source1imagehandle, source2imagehandle, resultimagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Threshold (System.Int32 sourceimagehandle, System.Int16 threshold, System.Int32 resultimagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Threshold", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The threshold is an Int16, matching the COM signature. Callers holding an int value must
      // narrow it before calling.
      System.Boolean returnValue = ocx.Threshold(sourceimagehandle, threshold, resultimagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Normalize (System.Int32 sourceimagehandle, System.Int16 min, System.Int16 max, System.Int32 resultimagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Normalize", AxHost.ActiveXInvokeKind.MethodInvoke);
      // Both min and max are Int16. Their relation is not checked here, so min greater than max is
      // passed straight to the control.
      System.Boolean returnValue = ocx.Normalize(sourceimagehandle, min, max, resultimagehandle);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean DrawText (System.Int32 image, System.String text, System.Int32 x, System.Int32 y)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("DrawText", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The text string is marshalled to the control as is. Font and colour are not arguments
      // here; they come from SetTextStyle on the same image handle.
      System.Boolean returnValue = ocx.DrawText(image, text, x, y);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean DrawDateTime (System.Int32 image, System.Int32 x, System.Int32 y)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("DrawDateTime", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.DrawDateTime(image, x, y);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean SetTextStyle (System.Int32 image, System.String fontname, System.Int16 fontsize, System.Int16 colorred, System.Int16 colorgreen, System.Int16 colorblue)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("SetTextStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The font name, size and three colour channels are Int16 values stored per image handle. A
      // later DrawText on that handle uses them.
      System.Boolean returnValue = ocx.SetTextStyle(image, fontname, fontsize, colorred, colorgreen, colorblue);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean DrawCrosshair (System.Int32 imagehandle, System.Int32 x, System.Int32 y, System.Int32 r, System.Int32 g, System.Int32 b)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("DrawCrosshair", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.DrawCrosshair(imagehandle, x, y, r, g, b);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean DrawLine (System.Int32 imagehandle, System.Int32 x0, System.Int32 y0, System.Int32 x1, System.Int32 y1, System.Int32 r, System.Int32 g, System.Int32 b)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("DrawLine", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The coordinates and colour channels are Int32 here, while SetTextStyle uses Int16 colours.
      // Each method's types must match the COM interface exactly.
      System.Boolean returnValue = ocx.DrawLine(imagehandle, x0, y0, x1, y1, r, g, b);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Int32 SumArea (System.Int32 imagehandle, System.Int32 x0, System.Int32 y0, System.Int32 x1, System.Int32 y1)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("SumArea", AxHost.ActiveXInvokeKind.MethodInvoke);
      // This returns the control's Int32 value directly rather than a Boolean status. A caller
      // cannot tell a failure apart from a legitimate sum through this wrapper.
      System.Int32 returnValue = ocx.SumArea(imagehandle, x0, y0, x1, y1);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Int32 MeanArea (System.Int32 imagehandle, System.Int32 x0, System.Int32 y0, System.Int32 x1, System.Int32 y1)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("MeanArea", AxHost.ActiveXInvokeKind.MethodInvoke);
      // Like SumArea, this gives back the control's integer result for the rectangle x0,y0 to
      // x1,y1 unchanged.
      System.Int32 returnValue = ocx.MeanArea(imagehandle, x0, y0, x1, y1);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Scale (System.Int32 image, System.Int32 scaled_image)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Scale", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.Scale(image, scaled_image);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual void SetTextBackground (System.Int32 imagehandle, System.Int32 backgroundmode, System.Int32 r, System.Int32 g, System.Int32 b)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("SetTextBackground", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The COM method returns nothing, so success cannot be detected here. Only the ocx null
      // check or a COM exception signals a problem.
      ocx.SetTextBackground(imagehandle, backgroundmode, r, g, b);
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean DrawRectangle (System.Int32 imagehandle, System.Int32 x0, System.Int32 y0, System.Int32 x1, System.Int32 y1, System.Int32 r, System.Int32 g, System.Int32 b)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("DrawRectangle", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.DrawRectangle(imagehandle, x0, y0, x1, y1, r, g, b);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual void Invert (System.Int32 imagehandle)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Invert", AxHost.ActiveXInvokeKind.MethodInvoke);
      // This is also a void call that forwards the single handle without reporting a status.
      ocx.Invert(imagehandle);
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Resize (System.Int32 image, System.Int32 scaled_image)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Resize", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.Resize(image, scaled_image);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Crop (System.Int32 source_image, System.Int32 x0, System.Int32 y0, System.Int32 x1, System.Int32 y1, System.Int32 target_image)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Crop", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The two corners and both handles are forwarded as given. Whether x0 must be below x1 is
      // decided by the control, not by this wrapper.
      System.Boolean returnValue = ocx.Crop(source_image, x0, y0, x1, y1, target_image);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean SetRange (System.Int32 image, System.Int32 bottom, System.Int32 top, System.Int32 value)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("SetRange", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.SetRange(image, bottom, top, value);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Int32 CountPixel (System.Int32 imagehandle, System.Int32 x0, System.Int32 y0, System.Int32 x1, System.Int32 y1, System.Int32 min, System.Int32 max)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("CountPixel", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The method returns a count computed by the control over the rectangle and the min..max
      // value range. Both bounds are passed unchecked.
      System.Int32 returnValue = ocx.CountPixel(imagehandle, x0, y0, x1, y1, min, max);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean DrawCircle (System.Int32 imagehandle, System.Int32 x0, System.Int32 y0, System.Int32 radius, System.Int32 r, System.Int32 g, System.Int32 b)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("DrawCircle", AxHost.ActiveXInvokeKind.MethodInvoke);
      System.Boolean returnValue = ocx.DrawCircle(imagehandle, x0, y0, radius, r, g, b);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual void SetLineWidth (System.Int32 width)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("SetLineWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The width takes no image handle, so it is state held by the control instance itself.
      // GetLineWidth reads the same value back.
      ocx.SetLineWidth(width);
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Int32 GetLineWidth ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("GetLineWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
      // This returns whatever width the control currently holds, as set by the last SetLineWidth
      // on this instance.
      System.Int32 returnValue = ocx.GetLineWidth();
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Rotate (System.Int32 imagehandle, System.Int32 centerx, System.Int32 centery, System.Int32 angle, System.Int32 r, System.Int32 g, System.Int32 b)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Rotate", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The angle and the r, g, b fill colour are all Int32 values forwarded unchanged with the
      // rotation centre.
      System.Boolean returnValue = ocx.Rotate(imagehandle, centerx, centery, angle, r, g, b);
      return returnValue;
    }
    
    /// <summary>
    /// OCX specific method
    /// </summary>
    public virtual System.Boolean Flip (System.Int32 imagehandle, System.Int32 direction)
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("Flip", AxHost.ActiveXInvokeKind.MethodInvoke);
      // The meaning of each direction value belongs to the control; the integer is passed through
      // as is.
      System.Boolean returnValue = ocx.Flip(imagehandle, direction);
      return returnValue;
    }

    /// <summary>
    /// Shows the OCX about box.
    /// </summary>
    public virtual void AboutBox ()
    {
      if ((ocx == null)) throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
      // This is the target of the delegate registered in the constructor, so it is also reached
      // through AxHost's about-box support.
      ocx.AboutBox();
    }


    /// <summary>
    /// Creates an event sink for the OCX events.
    /// </summary>
    protected override void  CreateSink()
    {
      try
      {
        // The multicaster holds a reference back to this wrapper so that incoming COM events can
        // be tied to it.
        eventMulticaster = new AxVideoOCXToolsEventMulticaster(this);
        // Creating the cookie subscribes the multicaster to the control's _DVideoOCXToolsEvents
        // connection point. Any failure, including a null ocx, is swallowed, so the control then
        // simply runs without event delivery.
        cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(VIDEOOCXTOOLSLib._DVideoOCXToolsEvents));
      }
      catch (Exception )
      {
      }
    }
    
    /// <summary>
    /// Detaches the event sink from the OCX.
    /// </summary>
    protected override void  DetachSink()
    {
      try
      {
        // Disconnecting releases the connection-point subscription made in CreateSink. Exceptions
        // are swallowed, and that includes the case where CreateSink never produced a cookie.
        cookie.Disconnect();
      }
      catch (Exception )
      {
      }
    }
    
    /// <summary>
    /// Attaches to the OCX.
    /// </summary>
    protected override void AttachInterfaces()
    {
      try
      {
        // GetOcx returns the underlying COM object, and the cast selects its dispatch interface.
        // If the cast or the call throws, ocx stays null, and every wrapper method will then throw
        // InvalidActiveXStateException.
        ocx = (VIDEOOCXTOOLSLib._DVideoOCXTools) GetOcx();
      }
      catch (Exception )
      {
      }
    }
    
    
  
    /// <summary>
    /// This is set only by AttachInterfaces and checked by every forwarding method before use.
    /// </summary>
    private VIDEOOCXTOOLSLib._DVideoOCXTools ocx;
    /// <summary>
    /// Created in CreateSink and kept alive here for as long as the connection point refers to it.
    /// </summary>
    private AxVideoOCXToolsEventMulticaster eventMulticaster;
    /// <summary>
    /// This is the connection returned by CreateSink and the only handle DetachSink has for
    /// unsubscribing.
    /// </summary>
    private AxHost.ConnectionPointCookie cookie;

  } // AxVideoOCXTools
  

  /// <summary>
  /// Handles an event source interface from a control and multicasts its 
  /// events to multiple event receivers.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public class AxVideoOCXToolsEventMulticaster : VIDEOOCXTOOLSLib._DVideoOCXToolsEvents
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public AxVideoOCXToolsEventMulticaster(AxVideoOCXTools parent)
    {
      // The wrapper that owns the event connection is stored here. It is the same instance that
      // CreateSink passes in.
      this.parent = parent;
    }
    
    /// <summary>
    /// This is the back-reference to the hosting wrapper, set once in the constructor.
    /// </summary>
    private AxVideoOCXTools parent;
  }
  
}
