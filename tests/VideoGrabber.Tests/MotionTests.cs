/*
 * Tests motion detection by pressing btnMotion on prepared frame folders and reading the outcome
 * from the log, the form's back colour, the preview and the .avi files under SavePath. A detection
 * shows as the log line "Motion detection index = ". Each wait is bounded, so a run with no
 * detection appears as a Pump timeout.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Xunit;

namespace VideoGrabber.Tests
{
    public class MotionTests
    {
        [Fact]
        public void MotionTurnsTheWindowRedAndPreviewsTheMotionImageWithTheZone()
        {
            // Three plain frames, then one with a 40 by 40 box at (140,100); the zone starts at
            // (20,30), and its width and height keep their defaults.
            string frames = Grabber.Frames(320, 240, null, null, null, new Rectangle(140, 100, 40, 40));
            using (var grabber = new Grabber(frames, s => { s.MotionDetectionX = 20; s.MotionDetectionY = 30; }))
            {
                Color before = grabber.Form.BackColor;
                grabber.Click("btnMotion");
                Assert.True(Grabber.Pump(() => grabber.Log.Contains("Motion detection index = ")));
                Assert.Equal(Color.Red, grabber.Form.BackColor);
                Assert.NotEqual(before, grabber.Form.BackColor);
                Bitmap motion = grabber.NextPreview();
                // The one-pixel column at x = 20, rows 100 to 139, must hold a mid grey near 76,
                // the zone's left edge as the preview draws it.
                Assert.True(Grabber.Has(motion, new Rectangle(20, 100, 1, 40), Color.FromArgb(76, 76, 76)), "zone edge");
                // The inside of the zone must lack the scene colour (60,80,100), which shows the
                // preview holds the motion image and not the camera frame.
                Assert.False(Grabber.Has(motion, new Rectangle(21, 31, 100, 60), Color.FromArgb(60, 80, 100)), "scene in the motion image");
            }
        }

        [Theory]
        [InlineData(320, 240, 0, 0, 0, 0, false)]           // still scene
        [InlineData(80, 200, 0, 0, 0, 0, true)]             // H = 0 reaches the bottom of a portrait image
        [InlineData(320, 240, 200, 0, 0, 0, true)]          // W = 0 reaches the right edge
        [InlineData(320, 240, 0, 0, 40, 40, false)]         // the box lies outside the zone
        public void MotionIsSoughtInTheZone(int width, int height, int x, int y, int w, int h, bool detected)
        {
            // The box sits 60 px in from the right and bottom edges: (260,180) on 320x240 and
            // (20,140) on 80x200. It is added when detection is expected or w > 0, so the last row
            // does have a moving box, but outside its 40 by 40 zone.
            Rectangle? box = detected || w > 0 ? new Rectangle(width - 60, height - 60, 50, 50) : (Rectangle?)null;
            string frames = Grabber.Frames(width, height, null, null, null, box);
            using (var grabber = new Grabber(frames, s =>
            {
                s.VideoWidth = width; s.VideoHeight = height;
                s.MotionDetectionX = x; s.MotionDetectionY = y; s.MotionDetectionW = w; s.MotionDetectionH = h;
            }))
            {
                grabber.Click("btnMotion");
                // The 2 s bound turns the outcome into a boolean: true only if the log line
                // appears in time.
                Assert.Equal(detected, Grabber.Pump(() => grabber.Log.Contains("Motion detection index = "), 2000));
            }
        }

        [Fact]
        public void TheFirstSumOnlySetsTheBaseline()
        {
            // Every frame differs from the one before by the same box, so every sum is the same.
            string frames = Grabber.Frames(320, 240, null, new Rectangle(100, 100, 60, 60));
            using (var grabber = new Grabber(frames))
            {
                grabber.Click("btnMotion");
                // Every difference sum equals the one before, so only the first sum could stand
                // out from a baseline; no log line within 2 s shows that it does not count as
                // motion.
                Assert.False(Grabber.Pump(() => grabber.Log.Contains("Motion detection index = "), 2000));
            }
        }

        [Fact]
        public void AFileWithoutMotionIsDeletedAtTheMinuteAndOneWithMotionKept()
        {
            // In the last 10 seconds of a minute, it waits until second 1 of the next minute; at
            // second 55, for example, that is 6 s. Setup then starts well before the minute
            // boundary the test relies on.
            if (DateTime.Now.Second >= 50)
                Grabber.Wait((61 - DateTime.Now.Second) * 1000);
            // Settings.Default is a single object, so the second Grabber's Setup rewrites the
            // settings the first form was built with. Each Grabber still gets its own SavePath.
            Action<VideoGrabber.Properties.Settings> saving = s => { s.AutoSaving = true; s.TextListeningPort = 0; s.ImgListeningPort = 0; };
            // The private field is read through reflection and moved two minutes into the past for
            // each form before motion detection starts.
            FieldInfo delay = typeof(FrmMain).GetField("m_dtMotionDetectionDelayTime", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var still = new Grabber(Grabber.Still(), saving))
            using (var moving = new Grabber(Grabber.Frames(320, 240, null, null, null, new Rectangle(100, 100, 60, 60)), saving))
            {
                foreach (var grabber in new[] { still, moving })
                {
                    delay.SetValue(grabber.Form, DateTime.Now.AddMinutes(-2));
                    grabber.Click("btnMotion");
                }
                int minute = DateTime.Now.Minute;
                // Waits up to 70 s for the clock minute to change, then gives both forms one more
                // second to act.
                Assert.True(Grabber.Pump(() => DateTime.Now.Minute != minute, 70000));
                Grabber.Wait(1000);
                // Afterwards the still scene must leave exactly one .avi and a green window, while
                // the moving scene must leave two files.
                Assert.Single(Directory.GetFiles(still.SavePath, "*.avi", SearchOption.AllDirectories));
                Assert.Equal(Color.Green, still.Form.BackColor);
                Assert.Equal(2, Directory.GetFiles(moving.SavePath, "*.avi", SearchOption.AllDirectories).Length);
            }
        }
    }
}
