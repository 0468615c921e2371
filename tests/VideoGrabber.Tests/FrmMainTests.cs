/*
 * Drives the main capture form through its buttons, preview box and closing, and checks its log,
 * preview picture, servers, saved AVI files and dialogs. The first test runs the program's own
 * entry point and steers it from a WinForms timer, because that call blocks until the form closes.
 * Every other test builds the form through the Grabber helper, passing a callback that adjusts the
 * settings for its case, and disposes it at the end. The tests take a SocketException from
 * Grabber.Connect to mean that the port is no longer listening.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using VideoGrabber.Properties;
using Xunit;

namespace VideoGrabber.Tests
{
    public class FrmMainTests
    {
        [Fact]
        public void ProgramStartsCaptureAndPreviewsFrames()
        {
            Grabber.Setup(Grabber.Still(), Grabber.Temp());
            string log = null;
            Bitmap preview = null;
            // A Windows Forms timer ticks on the UI thread, so its handler runs inside the message
            // loop that the entry point starts and can reach the open form.
            var timer = new Timer { Interval = 50 };
            // The deadline ends the run even if no preview ever arrives; preview then stays null
            // and the size check at the end throws.
            DateTime end = DateTime.Now.AddSeconds(15);
            timer.Tick += (s, e) =>
            {
                FrmMain form = Application.OpenForms.OfType<FrmMain>().FirstOrDefault();
                // Ticks can come before the program has created its main form.
                if (form == null)
                    return;
                preview = (Bitmap)((PictureBox)form.Controls.Find("pbxPreview", true)[0]).Image;
                if (preview != null || DateTime.Now > end)
                {
                    log = form.Controls.Find("rtbKomunikat", true)[0].Text;
                    timer.Stop();
                    form.Close();
                }
            };
            timer.Start();
            // Returns only after the timer handler has closed the form and the message loop has
            // ended.
            typeof(FrmMain).Assembly.EntryPoint.Invoke(null, null);
            Assert.Contains("Video device found", log);
            Assert.Contains("txtServer open", log);
            Assert.Contains("imgServer open", log);
            Assert.Equal(new Size(320, 240), preview.Size);
        }
    

        [Theory]
        [InlineData(true, 3, "Can not found device number 1")]
        [InlineData(false, 0, "Video device not found")]
        public void StartLogsAMissingDevice(bool camera, int deviceNo, string expected)
        {
            using (var grabber = new Grabber(camera ? Grabber.Still() : null, s => s.DeviceNo = deviceNo))
            {
                Assert.Contains(expected, grabber.Log);
                // With a device present, the wrong number is only logged and capture still yields
                // previews. Without any device, the form stays stopped and the button keeps
                // offering start.
                if (camera)
                {
                    Assert.NotNull(grabber.NextPreview());
                }
                else
                {
                    Assert.Contains("No video device number 0", grabber.Log);
                    Assert.False(grabber.Form._Running);
                    Assert.Equal("start", grabber.Find<Button>("btnStartStop").Text);
                }
            }
        }

        [Fact]
        public void StopClosesDeviceAndServersAndStartOpensThemAgain()
        {
            using (var grabber = new Grabber(Grabber.Still()))
            {
                grabber.NextPreview();
                using (Grabber.Connect(Settings.Default.TextListeningPort))
                using (Grabber.Connect(Settings.Default.ImgListeningPort))
                {
                    // The stop click comes while both clients are still connected and video is
                    // being sent, so it has to shut down live connections.
                    Assert.True(Grabber.Pump(() => grabber.Form._SendVideo));
                    grabber.Click("btnStartStop");
                }
                Assert.Equal("start", grabber.Find<Button>("btnStartStop").Text);
                Assert.Throws<SocketException>(() => Grabber.Connect(Settings.Default.TextListeningPort));
                Assert.Throws<SocketException>(() => Grabber.Connect(Settings.Default.ImgListeningPort));

                grabber.Click("btnStartStop");
                Assert.Equal("stop", grabber.Find<Button>("btnStartStop").Text);
                Assert.NotNull(grabber.NextPreview());
                // After restart, both servers accept again and log each client.
                using (Grabber.Connect(Settings.Default.TextListeningPort))
                using (Grabber.Connect(Settings.Default.ImgListeningPort))
                {
                    Assert.True(Grabber.Pump(() => grabber.Log.Contains("txtServer - client connected") && grabber.Log.Contains("imgServer - client connected")));
                }
            }
        }

        [Fact]
        public void PreviewOffStopsUpdatingThePictureAndAReplacedPictureIsReleased()
        {
            using (var grabber = new Grabber(Grabber.Still()))
            {
                grabber.NextPreview();
                grabber.Click("btnPreview");
                Assert.Equal("start preview", grabber.Find<Button>("btnPreview").Text);
                Image shown = grabber.Preview;
                // Half a second without preview is long enough for new frames to have replaced the
                // picture if the preview were still running.
                Grabber.Wait(500);
                Assert.Same(shown, grabber.Preview);

                grabber.Click("btnPreview");
                Assert.Equal("stop preview", grabber.Find<Button>("btnPreview").Text);
                Assert.NotSame(shown, grabber.NextPreview());
                // Reading a property of a disposed Bitmap throws ArgumentException, so this proves
                // that the form disposed the picture it replaced.
                Assert.Throws<ArgumentException>(() => shown.Width);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DateAndTimeAreStampedOnlyWithoutATextServer(bool textServer)
        {
            using (var grabber = new Grabber(Grabber.Still(), s => s.TextListeningPort = textServer ? s.TextListeningPort : 0))
            {
                Bitmap frame = grabber.NextPreview();
                Assert.Equal(!textServer, Grabber.Has(frame, new Rectangle(10, 10, 150, 20), Color.White));
            }
        }

        [Theory]
        [InlineData("MJPG", "MJPG", "")]
        [InlineData("MSVC", "DIB ", "Unknown compression format: MSVC")]
        public void SavingWritesAnAviFileOfTheMinute(string format, string fourcc, string logged)
        {
            string file;
            using (var grabber = new Grabber(Grabber.Still(), s => { s.AutoSaving = true; s.CompressionFormat = format; s.AviFrameRate = 10; }))
            {
                DateTime started = DateTime.Now;
                // At 10 frames per second, one second should give more than the 2 frames checked
                // below.
                Grabber.Wait(1000);
                file = Directory.GetFiles(grabber.SavePath, "*.avi", SearchOption.AllDirectories).Last();
                string day = Path.GetFileName(Path.GetDirectoryName(file));
                Assert.Equal(started.ToString("yyyy_MM_dd"), day);
                Assert.StartsWith(day + "_", Path.GetFileName(file));
                // The file name is the day folder's date followed by two more two-digit fields.
                Assert.Matches(@"^\d{4}_\d\d_\d\d_\d\d_\d\d\.avi$", Path.GetFileName(file));
                Assert.Contains(logged, grabber.Log);
            }
            // The file is read only after the form is disposed, so the writer has finished it and
            // the RIFF size field at offset 4 equals the file length minus the 8 header bytes.
            byte[] avi = File.ReadAllBytes(file);
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(avi, 0, 4));
            Assert.Equal(avi.Length - 8, BitConverter.ToInt32(avi, 4));
            // Offset 32 is the main AVI header's microseconds per frame: 1,000,000 / 10 fps =
            // 100000. Offset 48 is its total frame count, 64 and 68 are its width and height, and
            // 112 is the video stream header's fourcc handler.
            Assert.Equal(100000, BitConverter.ToInt32(avi, 32));
            Assert.True(BitConverter.ToInt32(avi, 48) > 2, "frames in the file");
            Assert.Equal(320, BitConverter.ToInt32(avi, 64));
            Assert.Equal(240, BitConverter.ToInt32(avi, 68));
            Assert.Equal(fourcc, System.Text.Encoding.ASCII.GetString(avi, 112, 4));
        }

        [Fact]
        public void DeviceDialogsShowAndCaptureGoesOn()
        {
            using (var grabber = new Grabber(Grabber.Still()))
            {
                grabber.NextPreview();
                // Each dialog text begins with its title before the first colon. The source button
                // raises two dialogs, one for the source and one for the driver.
                Assert.Equal(new[] { "Video device info" }, Grabber.Dialogs(() => grabber.Click("btInfo")).Select(d => d.Split(':')[0]));
                Assert.Equal(new[] { "Video source", "Video driver" }, Grabber.Dialogs(() => grabber.Click("btnSource")).Select(d => d.Split(':')[0]));
                string[] format = Grabber.Dialogs(() => grabber.Click("btnFormat"));
                Assert.Equal("Video format", format.Single().Split(':')[0]);
                Assert.Contains("Frame size: 320 x 240", format.Single());
                Assert.True(grabber.Form._Running);
                Assert.NotNull(grabber.NextPreview());
            }
        }

        [Fact]
        public void ClickOnThePreviewShowsImageCoordinates()
        {
            using (var grabber = new Grabber(Grabber.Still()))
            {
                Bitmap frame = grabber.NextPreview();
                PictureBox box = grabber.Find<PictureBox>("pbxPreview");
                // The point assumes that the frame is drawn centred in the box, so it lies 25 and
                // 40 pixels inside the frame's top left corner.
                int x = (box.Width - frame.Width) / 2 + 25, y = (box.Height - frame.Height) / 2 + 40;
                // OnMouseDown is protected, so it is invoked by reflection; this runs the box's
                // MouseDown handlers without a real mouse.
                var mouseDown = typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                string[] shown = Grabber.Dialogs(() => mouseDown.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) }));
                Assert.Equal(": 25,40", shown.Single());
            }
        }

        [Fact]
        public void ClosingStopsCaptureAndFreesThePorts()
        {
            // No using block here, because the test closes the form itself and checks its state
            // before disposing it.
            var grabber = new Grabber(Grabber.Still());
            grabber.NextPreview();
            grabber.Form.Close();
            Assert.False(grabber.Form._Running);
            Assert.Throws<SocketException>(() => Grabber.Connect(Settings.Default.TextListeningPort));
            Assert.Throws<SocketException>(() => Grabber.Connect(Settings.Default.ImgListeningPort));
            grabber.Form.Dispose();
        }
    }
}
