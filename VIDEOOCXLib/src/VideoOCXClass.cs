/*
 * Declares the managed face of a COM control class, so that `new VideoOCXClass()` creates the
 * native object registered under the given CLSID. None of the properties, methods or events has a
 * managed body. The runtime routes each call to the native control by the DispId on the member,
 * and converts arguments on the way: strings as BSTRs, `ref int` values written back by the native
 * side, `object` results as VARIANTs. Images cross the boundary only as plain `int` values. Those
 * values come from the `int`-returning handle members and are passed back into capture,
 * conversion, save, display and AVI calls. Nothing here checks ranges or validity, so every
 * argument reaches the native control unchanged.
 */
namespace VIDEOOCXLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// `ComImport` plus this `Guid` make creation go through COM, so constructing the class fails
    /// if no class is registered under that CLSID. The type library flags mark it as creatable,
    /// licensed and an ActiveX control. `ClassInterfaceType.None` generates no extra class
    /// interface, so callers reach the members through the three interfaces listed on the class.
    /// </summary>
    [ComImport()]
    [Guid("A91E1E79-6AE7-11D4-AD08-A8AB2E818B70")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(VIDEOOCXLib._DVideoOCXEvents))]
    public class VideoOCXClass : _DVideoOCX, VideoOCX, _DVideoOCXEvents_Event {
        
        /// <summary>
        /// Each event is `extern`, so the runtime supplies the add and remove accessors. It
        /// connects managed handlers to the native control through the `_DVideoOCXEvents` source
        /// interface named in `ComSourceInterfaces`, and handler signatures come from the delegate
        /// types declared with that interface.
        /// </summary>
        public virtual extern event _DVideoOCXEvents_MouseDownEventHandler MouseDown;
        
        public virtual extern event _DVideoOCXEvents_MouseMoveEventHandler MouseMove;
        
        public virtual extern event _DVideoOCXEvents_MouseUpEventHandler MouseUp;
        
        public virtual extern event _DVideoOCXEvents_PaintEventHandler Paint;
        
        /// <summary>
        /// Attaching a handler here only subscribes; when the event is raised is decided entirely
        /// by the native control.
        /// </summary>
        public virtual extern event _DVideoOCXEvents_PlaybackEndedEventHandler PlaybackEnded;
        
        /// <summary>
        /// DispIds are the dispatch numbers from the type library. Late-bound callers pick a member
        /// by number, not by name, so changing one would send calls to a different native member.
        /// </summary>
        [DispId(1)]
        public virtual extern int Driver {
            // Each accessor carries its own `MethodImpl` because the runtime supplies the getter
            // and the setter as separate native calls.
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// An `int` property whose accepted values are decided by the native control, since the
        /// setter passes any `int` straight through.
        /// </summary>
        [DispId(2)]
        public virtual extern int Mode {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The `bool` is converted by the interop marshaller in both directions; no managed state
        /// holds the value between calls.
        /// </summary>
        [DispId(3)]
        public virtual extern bool Audio {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Like the other `bool`-returning methods, the result is whatever the native control
        /// reports; the wrapper adds no check or exception of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern bool ShowDriverDlg();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool Start();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool Stop();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern bool ShowDisplayDlg();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern bool ShowFormatDlg();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void Rewind();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern bool Next();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern bool Back();
        
        /// <summary>
        /// `[In]` marks `flag` as one-way, so the native side cannot change the caller's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void SetErrorMessages([In()] bool flag);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern int GetLen();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool SetOverlay([In()] bool flag);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool Close();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern int GetFrameNumber();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern int GetWidth();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern int GetHeight();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool SetPreview([In()] bool flag);
        
        /// <summary>
        /// `sx` and `sy` go in by value, while `dx` and `dy` are passed by reference so the native
        /// control writes its results into the caller's variables. C# requires them to be assigned
        /// first, e.g. `int dx = 0, dy = 0; Transform(10, 20, ref dx, ref dy);` leaves the returned
        /// coordinates in `dx` and `dy`.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void Transform(int sx, int sy, ref int dx, ref int dy);
        
        /// <summary>
        /// The four corner values are passed as given; nothing here reorders them when `x1` is less
        /// than `x0` or `y1` is less than `y0`.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void ShowRectangle(int x0, int y0, int x1, int y1);
        
        /// <summary>
        /// `filename` is marshalled as a BSTR that lives only for the call, and `[In]` means no
        /// change comes back to the managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern bool InitFromFile([MarshalAs(UnmanagedType.BStr)] [In()] string filename);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern bool ShowInfoDlg();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern int GetFPS();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern bool SetResolution(int width, int height);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern bool Init();
        
        /// <summary>
        /// `image` is a plain `int`, so the compiler cannot tie it to any of the handle-returning
        /// members; any `int` is accepted and forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void Show(int image);
        
        /// <summary>
        /// Takes an `int` image value and a BSTR file name; both pass straight to the native
        /// control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern bool SaveBMP(int image, [MarshalAs(UnmanagedType.BStr)] [In()] string name);
        
        /// <summary>
        /// Nothing managed records which `int` values came from `GetGrayImageHandle`,
        /// `GetColorImageHandle` or the `Create*ImageHandle` methods. This call forwards whatever
        /// `int` it is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void ReleaseImageHandle(int image);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern int GetGrayImageHandle();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern int GetColorImageHandle();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern int GetDataPointer(int imagehandle);
        
        /// <summary>
        /// `startrow` and `num` are forwarded as given, with no managed check against the image's
        /// height.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern bool CaptureStripe(int imagehandle, int startrow, int num);
        
        /// <summary>
        /// Returns an `int` rather than the `bool` used by `Capture2`, so the two report their
        /// outcome in different forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern int Capture(int imagehandle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern int GetDataSize();
        
        /// <summary>
        /// Gathers the three values that `GetImageWidth`, `GetImageHeight` and `GetImageDataSize`
        /// return one at a time, writing each into a `ref int` the caller supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void GetImageInfo(int imagehandle, ref int width, ref int height, ref int datasize);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern int GetImageWidth(int imagehandle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern int GetImageHeight(int imagehandle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern int GetImageDataSize(int imagehandle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern int GetLastErrorNum();
        
        /// <summary>
        /// The marshaller turns the returned BSTR into a managed string and frees the native copy,
        /// so the caller owns only the managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(45)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLastErrorString();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern bool ShowSourceDlg();
        
        /// <summary>
        /// Both arguments are `int` values chosen by the caller. The names say which should hold
        /// the color image and which the gray one, but the types cannot enforce it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern bool ToGray(int colorimagehandle, int grayimagehandle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern bool AVISaveFrameClose();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern bool AVISaveFrameAdd(int imagehandle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern bool AVISaveFrameSetFps(int framerate);
        
        /// <summary>
        /// `filename` goes as an `[In]` BSTR, and `imagehandle` and `compressiondialog` are passed
        /// by value alongside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern bool AVISaveFrameInit([MarshalAs(UnmanagedType.BStr)] [In()] string filename, int imagehandle, [In()] bool compressiondialog);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern bool AVISaveFrameSetSpeed(int scale);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern int CreateColorImageHandle(int width, int height);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern int CreateGrayImageHandle(int width, int height);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern bool AVISaveFrameShowCompressionDlg(int imagehandle);
        
        /// <summary>
        /// `fourcc` crosses as a BSTR, and `quality` is an `int` forwarded without range checking.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern bool AVISaveFrameSetCompression(int imagehandle, [MarshalAs(UnmanagedType.BStr)] [In()] string fourcc, int quality);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern bool ToClipboard(int imagehandle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern bool CaptureToClipboard();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern bool SaveJPEG(int imagehandle, int quality, [MarshalAs(UnmanagedType.BStr)] [In()] string filename);
        
        /// <summary>
        /// The native result is an interface pointer that the runtime wraps as `stdole.StdPicture`.
        /// Code using this member therefore needs the `stdole` interop types available.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern stdole.StdPicture ToPicture(int imagehandle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern bool AVISaveMovieShowAudioDlg();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern bool AVISaveMovieStart();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern bool AVISaveMovieInit([MarshalAs(UnmanagedType.BStr)] [In()] string filename);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(64)]
        public virtual extern bool AVISaveMovieStop();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern bool AVISaveMovieShowCompressionDlg();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(66)]
        public virtual extern bool AVISaveMovieClose();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern void GetVersion([MarshalAs(UnmanagedType.BStr)] [In()] string versionstring);
        
        /// <summary>
        /// A `float` allows fractional rates such as 29.97, unlike `AVISaveFrameSetFps`, which
        /// takes only an `int`.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(68)]
        public virtual extern void AVISaveMovieSetFrameRate(float framespersecond);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(69)]
        public virtual extern bool ReleaseMatrixToImageHandle(int imagehandle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern bool ReleaseMatrix();
        
        /// <summary>
        /// `UnmanagedType.Struct` on an `object` return means the native side hands back a VARIANT,
        /// which the marshaller converts into whatever managed object it holds. Callers must cast
        /// the result themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(71)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMatrix(int imagehandle);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(72)]
        public virtual extern bool Seek(int framenumber);
        
        /// <summary>
        /// `window`, `left`, `top`, `width` and `height` are all plain `int` values forwarded
        /// unchanged with the image value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern bool ShowInWindow(int imagehandle, int window, int left, int top, int width, int height);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(74)]
        public virtual extern int GetDriverCount();
        
        /// <summary>
        /// `drivernum` is passed through unchecked against `GetDriverCount`, and the BSTR result
        /// becomes a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(75)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDriverName(int drivernum);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(76)]
        public virtual extern bool Initialize();
        
        /// <summary>
        /// Takes four `int` image values: one source named `colorimage` and three targets, one each
        /// for red, green and blue.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(77)]
        public virtual extern bool GetColorBands(int colorimage, int redimage, int greenimage, int blueimage);
        
        /// <summary>
        /// `filename` goes as an `[In]` BSTR, as in the other file-taking members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(78)]
        public virtual extern bool AVIPlaybackMovieInit([MarshalAs(UnmanagedType.BStr)] [In()] string filename);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(79)]
        public virtual extern bool AVIPlaybackMovieStart();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(80)]
        public virtual extern bool AVIPlaybackMovieStop();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(81)]
        public virtual extern bool AVIPlaybackMovieClose();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(82)]
        public virtual extern bool AVIPlaybackMovieRewind();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(83)]
        public virtual extern int AVIPlaybackMovieGetHeight();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(84)]
        public virtual extern int AVIPlaybackMovieGetWidth();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(85)]
        public virtual extern int AVIPlaybackMovieGetLen();
        
        /// <summary>
        /// Returns an `int` position read from the native control on each call; nothing is cached
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(86)]
        public virtual extern int AVIPlaybackGetPosition();
        
        /// <summary>
        /// Returns a VARIANT converted to a managed object, and also writes a value into `size` by
        /// reference, so `size` must be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(87)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ToJPEGArray(int imagehandle, int quality, ref int size);
        
        /// <summary>
        /// Returns an `int` and fills `size` by reference. The `int` is the kind of value
        /// `ReleaseJPEGPointer` takes as `jpeghandle`.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(88)]
        public virtual extern int ToJPEGPointer(int imagehandle, int quality, ref int size);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(89)]
        public virtual extern bool ReleaseJPEGPointer(int jpeghandle);
        
        /// <summary>
        /// Has its own DispId (90), separate from `Capture` (38), so it is a distinct native member
        /// rather than an overload. It also returns `bool` where `Capture` returns `int`.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(90)]
        public virtual extern bool Capture2(int imagehandle);
        
        /// <summary>
        /// Uses DispId 91, distinct from `Show`'s 31, so the native control treats the two as
        /// separate members even though both take one `int`.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern void Show2(int imagehandle);
    }
}
