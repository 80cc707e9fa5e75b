// Stand-in for Android.Graphics (+ Drawables): bitmaps know their size (read from PNG/JPEG headers); drawing draws nothing.
using System;
using System.IO;
using Res = Android.Content.Res.Resources;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb) { A = (byte)(argb >> 24); R = (byte)(argb >> 16); G = (byte)(argb >> 8); B = (byte)argb; }
        public Color(int r, int g, int b, int a = 255) { A = (byte)a; R = (byte)r; G = (byte)g; B = (byte)b; }
        public byte A, R, G, B;
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);
        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;
        public static Color White => new Color(255, 255, 255);
        public static Color Black => new Color(0, 0, 0);
        public static Color Gray => new Color(128, 128, 128);
        public override string ToString() => "#" + ToArgb().ToString("X8");
    }

    [Flags]
    public enum PaintFlags { AntiAlias = 1, UnderlineText = 8, StrikeThruText = 16 }

    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height, byte[] source = null) { Width = width; Height = height; Source = source; }
        public int Width { get; }
        public int Height { get; }
        /// <summary>The encoded bytes it was decoded from (null for made bitmaps).</summary>
        public byte[] Source { get; }
        /// <summary>The drawable resource id it was decoded from (0 if none).</summary>
        public int ResourceId { get; internal set; }
        public bool IsRecycled { get; private set; }
        /// <summary>
        /// Only sets the flag and frees nothing, so Width, Height and Source stay usable; Android
        /// frees the pixel memory instead.
        /// </summary>
        public void Recycle() => IsRecycled = true;

        public sealed class Config : Java.Lang.Object
        {
            Config(string name) { Name = name; }
            public string Name { get; }
            public static readonly Config Argb8888 = new Config("ARGB_8888"), Rgb565 = new Config("RGB_565");
        }
        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat(string name) { Name = name; }
            public string Name { get; }
            public static readonly CompressFormat Png = new CompressFormat("PNG"), Jpeg = new CompressFormat("JPEG");
        }

        /// <summary>
        /// The config is ignored and the bitmap has no Source, so Compress writes the fixed
        /// fallback image for it; Android allocates pixels in that config.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
        {
            if (x < 0 || y < 0 || width <= 0 || height <= 0 || x + width > source.Width || y + height > source.Height)
                throw new ArgumentException("x + width must be <= bitmap.width() and y + height <= bitmap.height()");
            // Pixels are not copied: a crop has no Source, so compressing it writes the fixed
            // fallback image rather than the cropped region, as Android would.
            return x == 0 && y == 0 && width == source.Width && height == source.Height ? source : new Bitmap(width, height);
        }
        /// <summary>
        /// The filter flag is ignored and a resized result carries no Source, whereas Android
        /// resamples the pixels.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => dstWidth == src.Width && dstHeight == src.Height ? src : new Bitmap(dstWidth, dstHeight);

        /// <summary>Writes the source bytes, or a tiny PNG for made bitmaps.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            // Format and quality are ignored, so a Jpeg request still gets whatever encoding the
            // source bytes have; Android encodes the pixels in the requested format.
            var bytes = Source ?? Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
            stream.Write(bytes, 0, bytes.Length);
            return true;
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds;
            public int InSampleSize;
            public Bitmap InBitmap;
            public int OutWidth, OutHeight;
        }

        /// <summary>Reads width and height from a PNG, JPEG or GIF header; null when the bytes are none of these.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts = null)
        {
            if (data == null) return null;
            var b = new byte[length];
            Array.Copy(data, offset, b, 0, length);
            int w = 0, h = 0;
            if (length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            { w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19]; h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]; }
            else if (length >= 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F') { w = b[6] | (b[7] << 8); h = b[8] | (b[9] << 8); }
            else if (length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
            {
                for (int i = 2; i + 9 < length;)
                {
                    if (b[i] != 0xFF) { i++; continue; }
                    byte m = b[i + 1];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) { h = (b[i + 5] << 8) | b[i + 6]; w = (b[i + 7] << 8) | b[i + 8]; break; }
                    if (m == 0xFF || m == 0x01 || (m >= 0xD0 && m <= 0xD9)) { i += 2; continue; }
                    i += 2 + ((b[i + 2] << 8) | b[i + 3]);
                }
            }
            // WebP, BMP and other formats that Android decodes give null here.
            if (w <= 0 || h <= 0) return null;
            int s = opts != null && opts.InSampleSize > 1 ? opts.InSampleSize : 1;
            // The size is divided even when InJustDecodeBounds is set, and the sample size is used
            // as given: with 3, a 300-wide PNG reports 100. Android reports 300 for a bounds-only
            // decode.
            if (opts != null) { opts.OutWidth = w / s; opts.OutHeight = h / s; if (opts.InJustDecodeBounds) return null; }
            return new Bitmap(w / s, h / s, b);
        }

        public static Bitmap DecodeFile(string pathName, Options opts = null) =>
            pathName != null && File.Exists(pathName) ? DecodeByteArray(File.ReadAllBytes(pathName), 0, (int)new FileInfo(pathName).Length, opts) : null;

        public static Bitmap DecodeStream(Stream stream, Rect outPadding = null, Options opts = null)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            return DecodeByteArray(ms.ToArray(), 0, (int)ms.Length, opts);
        }

        public static Bitmap DecodeResource(Res res, int id, Options opts = null)
        {
            var bmp = DecodeFile((res ?? Res.Current).DrawablePath(id), opts);
            if (bmp != null) bmp.ResourceId = id;
            return bmp;
        }
    }

    public class Rect : Java.Lang.Object
    {
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left, Top, Right, Bottom;
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
    }

    public class RectF : Java.Lang.Object
    {
        public RectF(Rect r) { Left = r.Left; Top = r.Top; Right = r.Right; Bottom = r.Bottom; }
        public float Left, Top, Right, Bottom;
    }

    public class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }
        public Color Color { get; set; }
        public Xfermode Xfermode { get; private set; }
        public Xfermode SetXfermode(Xfermode mode) => Xfermode = mode;
    }

    public class Xfermode : Java.Lang.Object { }
    public class PorterDuffXfermode : Xfermode { public PorterDuffXfermode(PorterDuff.Mode mode) { Mode = mode; } public PorterDuff.Mode Mode { get; } }
    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode { Clear, Src, Dst, SrcOver, DstOver, SrcIn, DstIn, SrcOut, DstOut, SrcAtop, DstAtop, Xor, Multiply, Screen }
    }

    public class Path : Java.Lang.Object
    {
        public enum Direction { Cw = 0, Ccw = 1 }
        /// <summary>
        /// Adds nothing and the path stays empty, unlike Android, which appends a circle contour.
        /// </summary>
        public void AddCircle(float x, float y, float radius, Direction dir) { }
    }

    public class Shader : Java.Lang.Object
    {
        public enum TileMode { Clamp = 0, Repeat = 1, Mirror = 2 }
    }

    /// <summary>Draws nothing (no renderer here); the target bitmap keeps its size.</summary>
    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
        public void DrawARGB(int a, int r, int g, int b) { }
        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
        /// <summary>
        /// Always true, whereas Android returns whether the clip that remains is non-empty.
        /// </summary>
        public bool ClipPath(Path path) => true;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        /// <summary>The resource id it came from (0 if none).</summary>
        public int ResourceId { get; internal set; }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; ResourceId = bitmap?.ResourceId ?? 0; }
        public Bitmap Bitmap { get; }
        public Shader.TileMode TileModeX { get; private set; }
        public Shader.TileMode TileModeY { get; private set; }
        public void SetTileModeXY(Shader.TileMode x, Shader.TileMode y) { TileModeX = x; TileModeY = y; }
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public class OvalShape : Java.Lang.Object { }
}
