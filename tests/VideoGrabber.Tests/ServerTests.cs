/*
 * Tests the two TCP servers. Lines sent to the text port are drawn on the previewed frames, and
 * TxtServer on its own keeps only the newest lines that fit the image height. The image port
 * streams each frame as a 4-byte big-endian length followed by the encoded image. ReadFrame and
 * Read decode this framing on a worker task while the test thread keeps pumping messages for the
 * form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using VideoGrabber.Properties;
using Xunit;

namespace VideoGrabber.Tests
{
    public class ServerTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LinesOfTheTextClientAreDrawnOnTheFrames(bool border)
        {
            using (var grabber = new Grabber(Grabber.Still(), s => s.BlackColorTextBorder = border))
            using (TcpClient client = Grabber.Connect(Settings.Default.TextListeningPort))
            {
                byte[] lines = Encoding.UTF8.GetBytes("first line\nsecond line\n");
                client.GetStream().Write(lines, 0, lines.Length);
                // The second line is expected in the band y = 17 to 32, below the first line, and
                // is checked on each fresh preview until it appears.
                Assert.True(Grabber.Pump(() => grabber.Preview != null && Grabber.Has(grabber.Preview, new Rectangle(10, 17, 100, 16), Color.White)), "second line");
                // A frame taken after the second line has shown must carry both lines.
                Bitmap frame = grabber.NextPreview();
                Assert.True(Grabber.Has(frame, new Rectangle(10, 0, 100, 16), Color.White), "first line");
                Assert.False(Grabber.Has(frame, new Rectangle(0, 40, 320, 200), Color.White), "no third line");
                // Black pixels near the text appear only when BlackColorTextBorder is on.
                Assert.Equal(border, Grabber.Has(frame, new Rectangle(0, 0, 150, 40), Color.Black));
            }
        }

        [Fact]
        public void TheLatestLinesAreKeptAsManyAsFit()
        {
            // Tested without a form: the server needs only a port and the image height, which sets
            // how many lines fit.
            TxtServer server = new TxtServer { _ListeningPort = Grabber.FreePort(), _ImageHeight = 240 };
            server.Listen();
            using (TcpClient client = Grabber.Connect(server._ListeningPort))
            {
                var text = new StringBuilder();
                for (int i = 1; i <= 20; i++)
                    text.Append("line ").Append(i).Append(i == 20 ? " äö\n\n" : "\n");
                byte[] bytes = Encoding.UTF8.GetBytes(text.ToString());
                client.GetStream().Write(bytes, 0, bytes.Length);
                Assert.True(Grabber.Pump(() => Array.IndexOf(server.GetStrings(), "line 20 äö") >= 0));
            }
            string[] lines = server.GetStrings();
            server._Listening = false;
            Assert.Equal(16, server._FontSize);
            Assert.Equal(15, lines.Length);
            Assert.Equal("line 6", lines[0]);
            Assert.Equal("line 19", lines[13]);
        }

        private static Bitmap ReadFrame(NetworkStream stream)
        {
            byte[] length = Read(stream, 4);
            // The length is big-endian: bytes 00 00 12 34 give 0x1234, or 4660 image bytes.
            return new Bitmap(new MemoryStream(Read(stream, length[0] << 24 | length[1] << 16 | length[2] << 8 | length[3])));
        }

        private static byte[] Read(NetworkStream stream, int count)
        {
            byte[] data = new byte[count];
            // NetworkStream.Read may return fewer bytes than asked, so it loops. A return of 0
            // means the peer closed, and the assertion fails.
            for (int read = 0; read < count; )
            {
                int n = stream.Read(data, read, count - read);
                Assert.True(n > 0, "connection closed");
                read += n;
            }
            return data;
        }

        [Fact]
        public void AnImageClientGetsJpegFramesWhileConnected()
        {
            using (var grabber = new Grabber(Grabber.Still()))
            {
                using (TcpClient client = Grabber.Connect(Settings.Default.ImgListeningPort))
                {
                    // A connected image client sets _SendVideo, and the button caption switches to
                    // the stop text.
                    Assert.True(Grabber.Pump(() => grabber.Form._SendVideo));
                    Assert.Equal("stop send video", grabber.Find<System.Windows.Forms.Button>("btnSendVideo").Text);
                    // A stalled read then throws inside the task after 5 s instead of blocking
                    // forever.
                    client.ReceiveTimeout = 5000;
                    for (int i = 0; i < 2; i++)
                    {
                        Bitmap frame = null;
                        // The read runs on a worker task so that Pump can keep the form's messages
                        // flowing on this thread while frames are sent.
                        var reading = System.Threading.Tasks.Task.Run(() => frame = ReadFrame(client.GetStream()));
                        Assert.True(Grabber.Pump(() => reading.IsCompleted), "frame " + i);
                        // The 320x240 size matches the frames made by Still.
                        Assert.Equal(new Size(320, 240), frame.Size);
                    }
                }
                // Disposing the client must make the server log the disconnect and clear
                // _SendVideo.
                Assert.True(Grabber.Pump(() => grabber.Log.Contains("imgServer - client disconnected")));
                Assert.False(grabber.Form._SendVideo);
            }
        }

        [Fact]
        public void AClientLeavingMidSendIsLostAndTheNextIsServed()
        {
            using (var grabber = new Grabber(Grabber.Still()))
            {
                using (TcpClient client = Grabber.Connect(Settings.Default.ImgListeningPort))
                {
                    client.ReceiveTimeout = 5000;
                    // Only two bytes of the length prefix are read, so the client leaves in the
                    // middle of a frame.
                    var reading = System.Threading.Tasks.Task.Run(() => Read(client.GetStream(), 2));
                    Assert.True(Grabber.Pump(() => reading.IsCompleted));
                    // Lingering on with a zero timeout makes the close reset the connection
                    // instead of ending it normally.
                    client.LingerState = new LingerOption(true, 0);
                }
                // Waits for the server to record the loss and stop sending before the second
                // client connects.
                Assert.True(Grabber.Pump(() => grabber.Log.Contains("imgServer - client disconnected") && !grabber.Form._SendVideo));
                using (TcpClient client = Grabber.Connect(Settings.Default.ImgListeningPort))
                {
                    client.ReceiveTimeout = 5000;
                    Bitmap frame = null;
                    // The second client must receive a whole, decodable frame.
                    var reading = System.Threading.Tasks.Task.Run(() => frame = ReadFrame(client.GetStream()));
                    Assert.True(Grabber.Pump(() => reading.IsCompleted));
                    Assert.Equal(new Size(320, 240), frame.Size);
                }
            }
        }
    }
}
