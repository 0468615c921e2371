// Stand-in for the capture control (CLSID A91E1E79-6AE7-11D4-AD08-A8AB2E818B70) and the camera
// behind it, which these machines lack. The camera is a folder of image files (png, jpg, bmp),
// played in name order and looped; the environment variable VIDEOOCX_DEVICES lists the folders,
// one device each, separated by the path separator. Images are kept by handle, shared with the
// image tools stand-in. AVI files are written as MJPG (JPEG frames) or uncompressed 24-bit.
// Compiled only off Windows (see VideoGrabber.csproj).
namespace VIDEOOCXLib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// An image of the stand-in controls: a 24-bit bitmap; a grey image keeps its three channels
    /// equal.
    /// </summary>
    public sealed class StandInImage
    {
        private static readonly Dictionary<int, StandInImage> images = new Dictionary<int, StandInImage>();
        private static int lastHandle;

        public Bitmap Bitmap;
        public bool Gray;

        public static int Add(int width, int height, bool gray)
        {
            images[++lastHandle] = new StandInImage { Bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb), Gray = gray };
            return lastHandle;
        }

        public static StandInImage Get(int handle)
        {
            StandInImage image;
            if (!images.TryGetValue(handle, out image))
                throw new ArgumentException("No image with handle " + handle);
            return image;
        }

        public static void Release(int handle)
        {
            StandInImage image;
            if (images.TryGetValue(handle, out image))
            {
                images.Remove(handle);
                image.Bitmap.Dispose();
            }
        }

        /// <summary>
        /// The grey value of each pixel, row by row.
        /// </summary>
        public byte[] GetGray()
        {
            int w = Bitmap.Width, h = Bitmap.Height;
            BitmapData data = Bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            byte[] bgr = new byte[data.Stride * h];
            Marshal.Copy(data.Scan0, bgr, 0, bgr.Length);
            Bitmap.UnlockBits(data);
            byte[] gray = new byte[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = y * data.Stride + x * 3;
                    gray[y * w + x] = (byte)((bgr[i] * 114 + bgr[i + 1] * 587 + bgr[i + 2] * 299) / 1000);
                }
            return gray;
        }

        public void SetGray(byte[] gray)
        {
            int w = Bitmap.Width, h = Bitmap.Height;
            BitmapData data = Bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] bgr = new byte[data.Stride * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = y * data.Stride + x * 3;
                    bgr[i] = bgr[i + 1] = bgr[i + 2] = gray[y * w + x];
                }
            Marshal.Copy(bgr, 0, data.Scan0, bgr.Length);
            Bitmap.UnlockBits(data);
        }

        /// <summary>
        /// Draws source scaled over the whole image, turned grey for a grey image.
        /// </summary>
        public void Draw(Image source)
        {
            using (Graphics g = Graphics.FromImage(Bitmap))
                g.DrawImage(source, 0, 0, Bitmap.Width, Bitmap.Height);
            if (Gray)
                SetGray(GetGray());
        }
    }

    /// <summary>
    /// The picture ToPicture returns: it holds a copy of the image.
    /// </summary>
    public sealed class StandInPicture : stdole.StdPicture
    {
        public StandInPicture(Image image)
        {
            Image = image;
        }

        public Image Image { get; private set; }

        /// <summary>
        /// These throw NotSupportedException, where a real stdole.StdPicture gives the picture's
        /// handle, palette, type and size, and can render it.
        /// </summary>
        public int Handle { get { throw new NotSupportedException(); } }
        public int hPal { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public short Type { get { throw new NotSupportedException(); } }
        public int Width { get { throw new NotSupportedException(); } }
        public int Height { get { throw new NotSupportedException(); } }
        public void Render(int hdc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, IntPtr prcWBounds) { throw new NotSupportedException(); }
    }

    [Guid("A91E1E79-6AE7-11D4-AD08-A8AB2E818B70")]
    public class VideoOCXStandIn : _DVideoOCX
    {
        private string device;
        private List<Image> frames;
        private bool started;
        private int frameNumber;
        private int width;
        private int height;
        private string lastError = string.Empty;
        private bool mjpg;
        private int quality = 75;
        private int fps = 5;
        private AviWriter avi;

        public int Driver { get; set; }
        public int Mode { get; set; }
        public bool Audio { get; set; }

        private static string[] Devices()
        {
            string list = Environment.GetEnvironmentVariable("VIDEOOCX_DEVICES") ?? string.Empty;
            return list.Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries).Where(Directory.Exists).ToArray();
        }

        private bool Fail(string error)
        {
            lastError = error;
            return false;
        }

        public int GetDriverCount()
        {
            return Devices().Length;
        }

        public bool Init()
        {
            Close();
            string[] devices = Devices();
            if (Driver < 0 || Driver >= devices.Length)
                return Fail("No video device number " + Driver);
            device = devices[Driver];
            frames = Directory.GetFiles(device).Where(f => new[] { ".png", ".jpg", ".jpeg", ".bmp" }.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.Ordinal).Select(f => (Image)new Bitmap(f)).ToList();
            if (frames.Count == 0)
                return Fail("No image files in " + device);
            if (width == 0)
            {
                width = frames[0].Width;
                height = frames[0].Height;
            }
            return true;
        }

        public bool SetResolution(int width, int height)
        {
            this.width = width;
            this.height = height;
            return true;
        }

        public bool Start()
        {
            if (frames == null)
                return Fail("Video device is not initialised");
            started = true;
            return true;
        }

        public bool Stop()
        {
            started = false;
            return true;
        }

        public bool Close()
        {
            started = false;
            if (frames != null)
                frames.ForEach(frame => frame.Dispose());
            frames = null;
            return true;
        }

        public string GetLastErrorString()
        {
            return lastError;
        }

        public int GetColorImageHandle()
        {
            return StandInImage.Add(width, height, false);
        }

        public int GetGrayImageHandle()
        {
            return StandInImage.Add(width, height, true);
        }

        public void ReleaseImageHandle(int image)
        {
            StandInImage.Release(image);
        }

        public int GetImageWidth(int imagehandle)
        {
            return StandInImage.Get(imagehandle).Bitmap.Width;
        }

        public int GetImageHeight(int imagehandle)
        {
            return StandInImage.Get(imagehandle).Bitmap.Height;
        }

        public int Capture(int imagehandle)
        {
            if (!started)
            {
                Fail("Capture is not started");
                return 0;
            }
            StandInImage.Get(imagehandle).Draw(frames[frameNumber % frames.Count]);
            return ++frameNumber;
        }

        public bool ToGray(int colorimagehandle, int grayimagehandle)
        {
            StandInImage.Get(grayimagehandle).Draw(StandInImage.Get(colorimagehandle).Bitmap);
            return true;
        }

        public stdole.StdPicture ToPicture(int imagehandle)
        {
            return new StandInPicture(new Bitmap(StandInImage.Get(imagehandle).Bitmap));
        }

        public bool SetPreview(bool flag)
        {
            return true;
        }

        public bool AVISaveFrameSetCompression(int imagehandle, string fourcc, int quality)
        {
            mjpg = fourcc == "MJPG";
            this.quality = quality;
            return mjpg || Fail("No codec for compression format " + fourcc);
        }

        /// <summary>
        /// There is no codec dialog here: the files are saved uncompressed.
        /// </summary>
        public bool AVISaveFrameShowCompressionDlg(int imagehandle)
        {
            mjpg = false;
            return true;
        }

        public bool AVISaveFrameSetFps(int framerate)
        {
            fps = framerate;
            return true;
        }

        public bool AVISaveFrameInit(string filename, int imagehandle, bool compressiondialog)
        {
            AVISaveFrameClose();
            try
            {
                Bitmap bitmap = StandInImage.Get(imagehandle).Bitmap;
                avi = new AviWriter(filename, bitmap.Width, bitmap.Height, fps, mjpg ? quality : 0);
                return true;
            }
            catch (Exception ex)
            {
                return Fail(ex.Message);
            }
        }

        public bool AVISaveFrameAdd(int imagehandle)
        {
            if (avi == null)
                return Fail("No AVI file is open");
            avi.Add(StandInImage.Get(imagehandle).Bitmap);
            return true;
        }

        public bool AVISaveFrameClose()
        {
            if (avi != null)
            {
                avi.Close();
                avi = null;
            }
            return true;
        }

        private bool ShowDevice(string caption)
        {
            MessageBox.Show("Device: " + device + "\r\nFrame size: " + width + " x " + height + "\r\nFrames captured: " + frameNumber, caption);
            return true;
        }

        public bool ShowInfoDlg() { return ShowDevice("Video device info"); }
        public bool ShowFormatDlg() { return ShowDevice("Video format"); }
        public bool ShowSourceDlg() { return ShowDevice("Video source"); }
        public bool ShowDriverDlg() { return ShowDevice("Video driver"); }

        // Nothing calls the rest.
        public bool ShowDisplayDlg() { throw new NotSupportedException(); }
        public void Rewind() { throw new NotSupportedException(); }
        public bool Next() { throw new NotSupportedException(); }
        public bool Back() { throw new NotSupportedException(); }
        public void SetErrorMessages(bool flag) { throw new NotSupportedException(); }
        public int GetLen() { throw new NotSupportedException(); }
        public bool SetOverlay(bool flag) { throw new NotSupportedException(); }
        public int GetFrameNumber() { throw new NotSupportedException(); }
        public int GetWidth() { throw new NotSupportedException(); }
        public int GetHeight() { throw new NotSupportedException(); }
        public void Transform(int sx, int sy, ref int dx, ref int dy) { throw new NotSupportedException(); }
        public void ShowRectangle(int x0, int y0, int x1, int y1) { throw new NotSupportedException(); }
        public bool InitFromFile(string filename) { throw new NotSupportedException(); }
        public int GetFPS() { throw new NotSupportedException(); }
        public void Show(int image) { throw new NotSupportedException(); }
        public bool SaveBMP(int image, string name) { throw new NotSupportedException(); }
        public int GetDataPointer(int imagehandle) { throw new NotSupportedException(); }
        public bool CaptureStripe(int imagehandle, int startrow, int num) { throw new NotSupportedException(); }
        public int GetDataSize() { throw new NotSupportedException(); }
        public void GetImageInfo(int imagehandle, ref int width, ref int height, ref int datasize) { throw new NotSupportedException(); }
        public int GetImageDataSize(int imagehandle) { throw new NotSupportedException(); }
        public int GetLastErrorNum() { throw new NotSupportedException(); }
        public bool AVISaveFrameSetSpeed(int scale) { throw new NotSupportedException(); }
        public int CreateColorImageHandle(int width, int height) { throw new NotSupportedException(); }
        public int CreateGrayImageHandle(int width, int height) { throw new NotSupportedException(); }
        public bool ToClipboard(int imagehandle) { throw new NotSupportedException(); }
        public bool CaptureToClipboard() { throw new NotSupportedException(); }
        public bool SaveJPEG(int imagehandle, int quality, string filename) { throw new NotSupportedException(); }
        public bool AVISaveMovieShowAudioDlg() { throw new NotSupportedException(); }
        public bool AVISaveMovieStart() { throw new NotSupportedException(); }
        public bool AVISaveMovieInit(string filename) { throw new NotSupportedException(); }
        public bool AVISaveMovieStop() { throw new NotSupportedException(); }
        public bool AVISaveMovieShowCompressionDlg() { throw new NotSupportedException(); }
        public bool AVISaveMovieClose() { throw new NotSupportedException(); }
        public void GetVersion(string versionstring) { throw new NotSupportedException(); }
        public void AVISaveMovieSetFrameRate(float framespersecond) { throw new NotSupportedException(); }
        public bool ReleaseMatrixToImageHandle(int imagehandle) { throw new NotSupportedException(); }
        public bool ReleaseMatrix() { throw new NotSupportedException(); }
        public object GetMatrix(int imagehandle) { throw new NotSupportedException(); }
        public bool Seek(int framenumber) { throw new NotSupportedException(); }
        public bool ShowInWindow(int imagehandle, int window, int left, int top, int width, int height) { throw new NotSupportedException(); }
        public string GetDriverName(int drivernum) { throw new NotSupportedException(); }
        public bool Initialize() { throw new NotSupportedException(); }
        public bool GetColorBands(int colorimage, int redimage, int greenimage, int blueimage) { throw new NotSupportedException(); }
        public bool AVIPlaybackMovieInit(string filename) { throw new NotSupportedException(); }
        public bool AVIPlaybackMovieStart() { throw new NotSupportedException(); }
        public bool AVIPlaybackMovieStop() { throw new NotSupportedException(); }
        public bool AVIPlaybackMovieClose() { throw new NotSupportedException(); }
        public bool AVIPlaybackMovieRewind() { throw new NotSupportedException(); }
        public int AVIPlaybackMovieGetHeight() { throw new NotSupportedException(); }
        public int AVIPlaybackMovieGetWidth() { throw new NotSupportedException(); }
        public int AVIPlaybackMovieGetLen() { throw new NotSupportedException(); }
        public int AVIPlaybackGetPosition() { throw new NotSupportedException(); }
        public object ToJPEGArray(int imagehandle, int quality, ref int size) { throw new NotSupportedException(); }
        public int ToJPEGPointer(int imagehandle, int quality, ref int size) { throw new NotSupportedException(); }
        public bool ReleaseJPEGPointer(int jpeghandle) { throw new NotSupportedException(); }
        public bool Capture2(int imagehandle) { throw new NotSupportedException(); }
        public void Show2(int imagehandle) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Writes an AVI file of one video stream: JPEG frames (MJPG) when a quality is given,
    /// uncompressed 24-bit frames otherwise. Close writes the index and the frame counts.
    /// </summary>
    public sealed class AviWriter
    {
        private readonly BinaryWriter file;
        private readonly int width;
        private readonly int height;
        private readonly int quality;
        private readonly List<int> offsets = new List<int>();
        private readonly List<int> sizes = new List<int>();
        private int largest;

        public AviWriter(string filename, int width, int height, int fps, int quality)
        {
            this.width = width;
            this.height = height;
            this.quality = quality;
            file = new BinaryWriter(File.Create(filename));
            int frameSize = quality > 0 ? 0 : Stride * height;
            Fourcc("RIFF"); file.Write(0); Fourcc("AVI ");
            Fourcc("LIST"); file.Write(4 + 64 + 12 + 64 + 48); Fourcc("hdrl");
            Fourcc("avih"); file.Write(56);
            file.Write(1000000 / fps); file.Write(0); file.Write(0); file.Write(0x10); // AVIF_HASINDEX
            file.Write(0); file.Write(0); file.Write(1); file.Write(0);                // frames (at 48), streams
            file.Write(width); file.Write(height); file.Write(new byte[16]);
            Fourcc("LIST"); file.Write(4 + 64 + 48); Fourcc("strl");
            Fourcc("strh"); file.Write(56);
            Fourcc("vids"); Fourcc(quality > 0 ? "MJPG" : "DIB "); file.Write(0); file.Write(0); file.Write(0);
            file.Write(1); file.Write(fps); file.Write(0); file.Write(0);                // scale, rate, start, length (at 140)
            file.Write(0); file.Write(-1); file.Write(0);
            file.Write((short)0); file.Write((short)0); file.Write((short)width); file.Write((short)height);
            Fourcc("strf"); file.Write(40);
            file.Write(40); file.Write(width); file.Write(height); file.Write((short)1); file.Write((short)24);
            if (quality > 0) Fourcc("MJPG"); else file.Write(0);
            file.Write(frameSize); file.Write(new byte[16]);
            Fourcc("LIST"); file.Write(0); Fourcc("movi");                                 // size at 216
        }

        private int Stride
        {
            get { return (width * 3 + 3) & ~3; }
        }

        private void Fourcc(string code)
        {
            file.Write(code.ToCharArray());
        }

        public void Add(Bitmap frame)
        {
            byte[] data;
            if (quality > 0)
            {
                using (MemoryStream jpeg = new MemoryStream())
                {
                    ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                    EncoderParameters parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                    frame.Save(jpeg, codec, parameters);
                    data = jpeg.ToArray();
                }
            }
            else
            {
                // Bottom-up rows of blue, green and red, each padded to four bytes.
                BitmapData bits = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                data = new byte[Stride * height];
                for (int y = 0; y < height; y++)
                    Marshal.Copy(bits.Scan0 + y * bits.Stride, data, (height - 1 - y) * Stride, width * 3);
                frame.UnlockBits(bits);
            }
            offsets.Add((int)file.BaseStream.Position - 220);
            sizes.Add(data.Length);
            largest = Math.Max(largest, data.Length);
            Fourcc(quality > 0 ? "00dc" : "00db");
            file.Write(data.Length);
            file.Write(data);
            if (data.Length % 2 == 1)
                file.Write((byte)0);
        }

        public void Close()
        {
            int moviEnd = (int)file.BaseStream.Position;
            Fourcc("idx1"); file.Write(offsets.Count * 16);
            for (int i = 0; i < offsets.Count; i++)
            {
                Fourcc(quality > 0 ? "00dc" : "00db"); file.Write(0x10); file.Write(offsets[i]); file.Write(sizes[i]);
            }
            int end = (int)file.BaseStream.Position;
            Patch(4, end - 8);
            Patch(48, offsets.Count);
            Patch(60, largest);
            Patch(140, offsets.Count);
            Patch(144, largest);
            Patch(216, moviEnd - 220);
            file.Close();
        }

        private void Patch(int position, int value)
        {
            file.Seek(position, SeekOrigin.Begin);
            file.Write(value);
        }
    }
}
