/*
 * Runs FrmMain the way the program does, fed from a folder of frame images, so tests can drive it
 * and read the results back. Setup resets every Settings.Default property to its declared default,
 * then sets the ports, save path, saving flags, frame rate and the caller's changes. Last, it
 * points the VIDEOOCX_DEVICES environment variable at the frames folder, and the form is built and
 * shown only after that. Tests press buttons with Click and read state through Log, Preview and
 * Find. Pump keeps the message loop of the test thread turning, so timers and posted updates of
 * the form run while the test waits.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using VideoGrabber.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VideoGrabber.Tests
{
    /// <summary>
    /// FrmMain shown as the program shows it, on a camera folder of the capture stand-in, with
    /// default settings but free ports and a save path of its own.
    /// </summary>
    internal sealed class Grabber : IDisposable
    {
        /// <summary>
        /// Built only after Setup has finished, so the form is created with the settings and
        /// environment prepared for this test.
        /// </summary>
        public readonly FrmMain Form;
        /// <summary>
        /// Field initialisers run before the constructor body, so this folder already exists when
        /// Setup writes it into the settings.
        /// </summary>
        public readonly string SavePath = Temp();

        public Grabber(string frames, Action<Settings> configure = null)
        {
            Setup(frames, SavePath, configure);
            Form = new FrmMain();
            Form.Show();
        }

        public static void Setup(string frames, string savePath, Action<Settings> configure = null)
        {
            // Work posted to the current context then queues on this thread's message loop, which
            // Pump drains with Application.DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Each DefaultValue string is parsed with the property's own type converter in the
            // invariant culture, so nothing set by an earlier test carries over into this one.
            foreach (SettingsProperty p in Settings.Default.Properties)
                Settings.Default[p.Name] = TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString((string)p.DefaultValue);
            Settings.Default.TextListeningPort = FreePort();
            Settings.Default.ImgListeningPort = FreePort();
            Settings.Default.SavePath = savePath;
            Settings.Default.AutoSaving = false;
            Settings.Default.AutoSending = false;
            Settings.Default.VideoFrameRate = 25;
            // Runs after all the values above, so a test can override any of them, the ports
            // included.
            if (configure != null)
                configure(Settings.Default);
            // The variable stays set for the whole process until the next Setup overwrites it.
            Environment.SetEnvironmentVariable("VIDEOOCX_DEVICES", frames);
        }

        public T Find<T>(string name) where T : Control
        {
            // Searches nested controls too; Single throws when no control or more than one has the
            // name, so the test fails right here.
            return (T)Form.Controls.Find(name, true).Single();
        }

        public string Log
        {
            // The form's message log, which tests search for known lines.
            get { return Find<RichTextBox>("rtbKomunikat").Text; }
        }

        public Bitmap Preview
        {
            // Null until the form has previewed its first frame.
            get { return (Bitmap)Find<PictureBox>("pbxPreview").Image; }
        }

        public void Click(string button)
        {
            Find<Button>(button).PerformClick();
        }

        /// <summary>
        /// The next previewed frame.
        /// </summary>
        public Bitmap NextPreview()
        {
            Image last = Preview;
            // A new frame is recognised by a different Image instance, not by different pixels;
            // the wait gives up after Pump's default 10 seconds.
            Assert.True(Pump(() => Preview != null && Preview != last), "no new frame in the preview");
            return Preview;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }

        /// <summary>
        /// Checks the condition before each round, so a condition that already holds returns true
        /// without pumping. A timeout returns false rather than throwing, and callers assert on it.
        /// For example, 2000 ms allows about 200 rounds of DoEvents plus a 10 ms sleep.
        /// </summary>
        public static bool Pump(Func<bool> until, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Wait(int milliseconds)
        {
            // The condition never holds, so messages are pumped for the full time and the false
            // result is ignored.
            Pump(() => false, milliseconds);
        }

        /// <summary>
        /// Answers the dialogs that the action opens: each goes to answer, or is closed; their
        /// captions and texts are returned.
        /// </summary>
        public static string[] Dialogs(Action action, Action<Form> answer = null)
        {
            var seen = new System.Collections.Generic.List<string>();
            // A Windows Forms timer ticks on this thread and only while messages are pumped. A
            // modal dialog opened by the action runs its own loop, which lets these ticks fire.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The list is copied first, because closing a dialog changes Application.OpenForms
                // while it is being enumerated.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    var text = dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    seen.Add(dialog.Text + ": " + (text == null ? "" : text.GetValue(dialog)));
                    // Forms that carry a private msgbox_text field are always closed. Other modal
                    // forms go to answer when one is given, and are closed otherwise.
                    if (answer != null && text == null)
                        answer(dialog);
                    else
                        dialog.Close();
                }
            };
            timer.Start();
            action();
            // Dialogs that open after the action has returned are not handled.
            timer.Dispose();
            return seen.ToArray();
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped again so that the
            // form can bind to it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string Temp()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call gets a new folder.
            string path = Path.Combine(Path.GetTempPath(), "vg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// A camera folder: one frame an entry, a still grey scene with a white box where the entry
        /// gives one.
        /// </summary>
        public static string Frames(int width, int height, params Rectangle?[] boxes)
        {
            // Frames(320, 240, null, box) writes f000.png as the plain scene and f001.png as the
            // scene with a white box.
            string path = Temp();
            for (int i = 0; i < boxes.Length; i++)
                using (Bitmap bitmap = new Bitmap(width, height))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.FromArgb(60, 80, 100));
                    if (boxes[i].HasValue)
                        g.FillRectangle(Brushes.White, boxes[i].Value);
                    // The D3 padding keeps alphabetical order equal to frame order for up to 1000
                    // entries.
                    bitmap.Save(Path.Combine(path, "f" + i.ToString("D3") + ".png"), ImageFormat.Png);
                }
            return path;
        }

        public static string Still()
        {
            // Two identical plain frames, so the scene never changes.
            return Frames(320, 240, null, null);
        }

        /// <summary>
        /// Whether some pixel in the area has the given colour, to within 40 in each channel.
        /// </summary>
        public static bool Has(Bitmap image, Rectangle area, Color color)
        {
            // Only the right and bottom edges are clipped to the image. The test is strictly below
            // 40, so (76,76,76) matches any channel value from 37 to 115.
            for (int y = area.Top; y < Math.Min(area.Bottom, image.Height); y++)
                for (int x = area.Left; x < Math.Min(area.Right, image.Width); x++)
                {
                    Color c = image.GetPixel(x, y);
                    if (Math.Abs(c.R - color.R) < 40 && Math.Abs(c.G - color.G) < 40 && Math.Abs(c.B - color.B) < 40)
                        return true;
                }
            return false;
        }

        public static TcpClient Connect(int port)
        {
            return new TcpClient("127.0.0.1", port);
        }
    }
}
