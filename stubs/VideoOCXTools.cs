// Stand-in for the image tools control (CLSID 523EF5C0-2E8B-44C0-94F4-C6981B3D0C07), which these
// machines lack. It works on the images of the capture control stand-in, by handle: motion image,
// area sum, text, date and time, and rectangles. Compiled only off Windows (see VideoGrabber.csproj).
namespace VIDEOOCXTOOLSLib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using VIDEOOCXLib;

    [Guid("523EF5C0-2E8B-44C0-94F4-C6981B3D0C07")]
    public class VideoOCXToolsStandIn : _DVideoOCXTools
    {
        private readonly Dictionary<int, Tuple<Font, Color>> textStyles = new Dictionary<int, Tuple<Font, Color>>();
        private byte[] previous;
        private Size previousSize;

        /// <summary>
        /// result = |source - the previous source|, pixel by pixel; false, with nothing written,
        /// when there is no previous source of the same size.
        /// </summary>
        public bool Motion(int sourceimagehandle, int resultimagehandle)
        {
            StandInImage source = StandInImage.Get(sourceimagehandle);
            byte[] current = source.GetGray();
            bool motion = previous != null && previousSize == source.Bitmap.Size;
            if (motion)
            {
                byte[] result = new byte[current.Length];
                for (int i = 0; i < current.Length; i++)
                    result[i] = (byte)Math.Abs(current[i] - previous[i]);
                StandInImage.Get(resultimagehandle).SetGray(result);
            }
            previous = current;
            previousSize = source.Bitmap.Size;
            return motion;
        }

        /// <summary>
        /// The sum of the grey values for x0 &lt;= x &lt; x1 and y0 &lt;= y &lt; y1, clipped to the image.
        /// </summary>
        public int SumArea(int imagehandle, int x0, int y0, int x1, int y1)
        {
            StandInImage image = StandInImage.Get(imagehandle);
            int w = image.Bitmap.Width;
            byte[] gray = image.GetGray();
            int sum = 0;
            for (int y = Math.Max(y0, 0); y < Math.Min(y1, image.Bitmap.Height); y++)
                for (int x = Math.Max(x0, 0); x < Math.Min(x1, w); x++)
                    sum += gray[y * w + x];
            return sum;
        }

        public bool SetTextStyle(int image, string fontname, short fontsize, short colorred, short colorgreen, short colorblue)
        {
            Tuple<Font, Color> old;
            if (textStyles.TryGetValue(image, out old))
                old.Item1.Dispose();
            textStyles[image] = Tuple.Create(new Font(fontname, fontsize, GraphicsUnit.Pixel), Color.FromArgb(colorred, colorgreen, colorblue));
            return true;
        }

        public bool DrawText(int image, string text, int x, int y)
        {
            Tuple<Font, Color> style;
            if (!textStyles.TryGetValue(image, out style))
                style = textStyles[image] = Tuple.Create(new Font("Arial", 16, GraphicsUnit.Pixel), Color.White);
            StandInImage target = StandInImage.Get(image);
            using (Graphics g = Graphics.FromImage(target.Bitmap))
            using (Brush brush = new SolidBrush(ColorOf(target, style.Item2.R, style.Item2.G, style.Item2.B)))
                g.DrawString(text, style.Item1, brush, x, y, StringFormat.GenericTypographic);
            return true;
        }

        public bool DrawDateTime(int image, int x, int y)
        {
            return DrawText(image, DateTime.Now.ToString(), x, y);
        }

        /// <summary>
        /// The outline through both corners; on a grey image in the colour's grey value.
        /// </summary>
        public bool DrawRectangle(int imagehandle, int x0, int y0, int x1, int y1, int r, int g, int b)
        {
            StandInImage target = StandInImage.Get(imagehandle);
            using (Graphics graphics = Graphics.FromImage(target.Bitmap))
            using (Pen pen = new Pen(ColorOf(target, r, g, b)))
                graphics.DrawRectangle(pen, Math.Min(x0, x1), Math.Min(y0, y1), Math.Abs(x1 - x0), Math.Abs(y1 - y0));
            return true;
        }

        private static Color ColorOf(StandInImage image, int r, int g, int b)
        {
            int gray = (b * 114 + g * 587 + r * 299) / 1000;
            return image.Gray ? Color.FromArgb(gray, gray, gray) : Color.FromArgb(r, g, b);
        }

        // Nothing calls the rest.
        public bool SobelMagnitude(int sourceimagehandle, int resultimagehandle) { throw new NotSupportedException(); }
        public bool SobelDirection(int sourceimagehandle, int resultimagehandle, int directionimagehandle) { throw new NotSupportedException(); }
        public bool Difference(int source1imagehandle, int source2imagehandle, int resultimagehandle) { throw new NotSupportedException(); }
        public bool Threshold(int sourceimagehandle, short Threshold, int resultimagehandle) { throw new NotSupportedException(); }
        public bool Normalize(int sourceimagehandle, short min, short max, int resultimagehandle) { throw new NotSupportedException(); }
        public bool DrawCrosshair(int imagehandle, int x, int y, int r, int g, int b) { throw new NotSupportedException(); }
        public bool DrawLine(int imagehandle, int x0, int y0, int x1, int y1, int r, int g, int b) { throw new NotSupportedException(); }
        public int MeanArea(int imagehandle, int x0, int y0, int x1, int y1) { throw new NotSupportedException(); }
        public bool Scale(int image, int scaled_image) { throw new NotSupportedException(); }
        public void SetTextBackground(int imagehandle, int backgroundmode, int r, int g, int b) { throw new NotSupportedException(); }
        public void Invert(int imagehandle) { throw new NotSupportedException(); }
        public bool Resize(int image, int scaled_image) { throw new NotSupportedException(); }
        public bool Crop(int source_image, int x0, int y0, int x1, int y1, int target_image) { throw new NotSupportedException(); }
        public bool SetRange(int image, int bottom, int top, int value) { throw new NotSupportedException(); }
        public int CountPixel(int imagehandle, int x0, int y0, int x1, int y1, int min, int max) { throw new NotSupportedException(); }
        public bool DrawCircle(int imagehandle, int x0, int y0, int radius, int r, int g, int b) { throw new NotSupportedException(); }
        public void SetLineWidth(int width) { throw new NotSupportedException(); }
        public int GetLineWidth() { throw new NotSupportedException(); }
        public bool Rotate(int imagehandle, int centerx, int centery, int angle, int r, int g, int b) { throw new NotSupportedException(); }
        public bool Flip(int imagehandle, int direction) { throw new NotSupportedException(); }
        public void AboutBox() { throw new NotSupportedException(); }
    }
}
