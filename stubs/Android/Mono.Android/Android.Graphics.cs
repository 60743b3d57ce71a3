// Stands in for Mono.Android's Android.Graphics: colours, bitmaps (their size, read from the PNG header) and
// drawables, as the renderers of the Android head use them.
using System;
using System.IO;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }

        public static Color Black => new Color(0, 0, 0, 255);
        public static Color Transparent => new Color(0, 0, 0, 0);

        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;

        public override string ToString() => "#" + ((uint)ToArgb()).ToString("X8");
    }

    public class PorterDuff
    {
        public enum Mode
        {
            Clear = 0,
            Src = 1,
            Dst = 2,
            SrcOver = 3,
            SrcIn = 5,
            SrcAtop = 9,
            Multiply = 13,
        }
    }

    public class Bitmap
    {
        private Bitmap(int u_Width, int u_Height)
        {
            Width = u_Width;
            Height = u_Height;
        }

        public int Width { get; }
        public int Height { get; }

        /// <summary>
        /// This returns a bitmap that holds only the requested size; the source and filter are
        /// ignored. Android copies and scales the pixels.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight);

        /// <summary>A bitmap of the image file's size (the PNG header's width and height).</summary>
        internal static Bitmap FromFile(string u_Path)
        {
            byte[] lc_Header = new byte[24];
            using (FileStream lc_File = File.OpenRead(u_Path))
                lc_File.Read(lc_Header, 0, lc_Header.Length);
            int lc_Width = (lc_Header[16] << 24) | (lc_Header[17] << 16) | (lc_Header[18] << 8) | lc_Header[19];
            int lc_Height = (lc_Header[20] << 24) | (lc_Header[21] << 16) | (lc_Header[22] << 8) | lc_Header[23];
            return new Bitmap(lc_Width, lc_Height);
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable
    {
        public Color? ColorFilter { get; private set; }
        public PorterDuff.Mode ColorFilterMode { get; private set; }

        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
            ColorFilter = color;
            ColorFilterMode = mode;
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) => Color = color;

        public Color Color { get; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap) => Bitmap = bitmap;

        public Bitmap Bitmap { get; }
    }
}
