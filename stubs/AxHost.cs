// Stand-in for the ActiveX host, System.Windows.Forms.AxHost, which Mono cannot run: there is no
// COM here to create a control by its CLSID. The wrappers in 003 and 005 bind to this class
// unchanged, since a type in their own namespace wins over the one their using brings. EndInit
// creates the stand-in control of this assembly that carries the wrapper's CLSID as its [Guid].
// Compiled only off Windows (see VideoGrabber.csproj).
namespace AxVIDEOOCXTOOLSLib
{
  using System;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows.Forms;

  public class AxHost : Control, ISupportInitialize
  {
    private readonly Guid clsid;
    private object ocx;

    protected AxHost(string clsid)
    {
      this.clsid = new Guid(clsid);
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ClsidAttribute : Attribute
    {
      public ClsidAttribute(string clsid)
      {
        Value = clsid;
      }

      public string Value { get; private set; }
    }

    public enum ActiveXInvokeKind
    {
      MethodInvoke,
      PropertyGet,
      PropertySet
    }

    public class InvalidActiveXStateException : Exception
    {
      public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
        : base("The control is not created: " + name + " (" + kind + ")")
      {
      }
    }

    protected delegate void AboutBoxDelegate();

    /// <summary>
    /// There is no designer here to offer the about box.
    /// </summary>
    protected void SetAboutBoxDelegate(AboutBoxDelegate d)
    {
    }

    /// <summary>
    /// The stand-in controls raise no events, so there is nothing to connect.
    /// </summary>
    public class ConnectionPointCookie
    {
      public ConnectionPointCookie(object source, object sink, Type eventInterface)
      {
      }

      public void Disconnect()
      {
      }
    }

    /// <summary>
    /// Kept as FrmMain assigns it; the stand-in controls have no persisted state.
    /// </summary>
    [Browsable(false)]
    public System.Windows.Forms.AxHost.State OcxState { get; set; }

    public object GetOcx()
    {
      return ocx;
    }

    protected virtual void AttachInterfaces()
    {
    }

    protected virtual void CreateSink()
    {
    }

    protected virtual void DetachSink()
    {
    }

    /// <summary>
    /// Returns the image held by a picture of the stand-in capture control.
    /// </summary>
    protected static System.Drawing.Image GetPictureFromIPicture(object picture)
    {
      return picture == null ? null : ((VIDEOOCXLib.StandInPicture)picture).Image;
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
      Type control = typeof(AxHost).Assembly.GetTypes().First(t => t.IsClass && !t.IsImport && t.GUID == clsid);
      ocx = Activator.CreateInstance(control);
      AttachInterfaces();
      CreateSink();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && ocx != null)
      {
        DetachSink();
        ocx = null;
      }
      base.Dispose(disposing);
    }
  }
}

namespace AxVIDEOOCXLib
{
  public class AxHost : AxVIDEOOCXTOOLSLib.AxHost
  {
    protected AxHost(string clsid) : base(clsid)
    {
    }
  }
}
