// Stand-in for Mono.Android's Android.Graphics namespace: colours, geometry, bitmaps kept as
// pixel arrays, matrices, paints, paths and canvases that record nothing (nothing is drawn), and
// drawables that keep what they stand for (a resource, a colour, a bitmap).
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        private int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(int r, int g, int b)
            : this(255, r, g, b)
        {
        }

        public Color(int r, int g, int b, int a)
            : this(unchecked((a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | (b & 0xFF)))
        {
        }

        private Color(int a, int r, int g, int b, bool unused)
            : this(unchecked((a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | (b & 0xFF)))
        {
        }

        public byte A
        {
            get => (byte)(_argb >> 24);
            set => _argb = unchecked((int)((uint)_argb & 0x00FFFFFF | (uint)value << 24));
        }

        public byte R => (byte)(_argb >> 16);

        public byte G => (byte)(_argb >> 8);

        public byte B => (byte)_argb;

        public int ToArgb() => _argb;

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Transparent => new Color(0);
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color DarkGray => new Color(unchecked((int)0xFF444444));
        public static Color LightGray => new Color(unchecked((int)0xFFCCCCCC));
        public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));
        public static Color Orange => new Color(unchecked((int)0xFFFFA500));

        /// <summary>
        /// Only hex strings are read here, and a 6-digit value gets full alpha; Android's
        /// ParseColor also accepts names such as "red" and throws IllegalArgumentException for
        /// other lengths, where this stub can give a colour with zero alpha (for example "#FFF").
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            var hex = colorString.TrimStart('#');
            var value = Convert.ToUInt32(hex, 16);
            if (hex.Length == 6)
            {
                value |= 0xFF000000;
            }
            return new Color(unchecked((int)value));
        }

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(alpha, red, green, blue, true);

        public static Color Rgb(int red, int green, int blue) => new Color(255, red, green, blue, true);

        public static int GetAlphaComponent(int color) => (color >> 24) & 0xFF;

        public static int GetRedComponent(int color) => (color >> 16) & 0xFF;

        public static int GetGreenComponent(int color) => (color >> 8) & 0xFF;

        public static int GetBlueComponent(int color) => color & 0xFF;

        public static implicit operator int(Color color) => color._argb;

        public static bool operator ==(Color a, Color b) => a._argb == b._argb;

        public static bool operator !=(Color a, Color b) => a._argb != b._argb;

        public override bool Equals(object obj) => obj is Color other && other._argb == _argb;

        public override int GetHashCode() => _argb;

        public override string ToString() => "#" + ((uint)_argb).ToString("X8");
    }

    [Register("android/graphics/Point", DoNotGenerateAcw = true)]
    public class Point : Java.Lang.Object
    {
        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public Point(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public int X { get; set; }

        public int Y { get; set; }

        public void Set(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public class PointF : Java.Lang.Object
    {
        public PointF()
        {
        }

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public void Set(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    [Register("android/graphics/Rect", DoNotGenerateAcw = true)]
    public sealed class Rect : Java.Lang.Object
    {
        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Set(left, top, right, bottom);
        }

        public Rect(Rect r)
        {
            Set(r.Left, r.Top, r.Right, r.Bottom);
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;

        public int CenterX() => (Left + Right) / 2;

        public int CenterY() => (Top + Bottom) / 2;

        public bool IsEmpty => Left >= Right || Top >= Bottom;

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public void Set(Rect src) => Set(src.Left, src.Top, src.Right, src.Bottom);

        public void SetEmpty() => Set(0, 0, 0, 0);

        public void Offset(int dx, int dy) => Set(Left + dx, Top + dy, Right + dx, Bottom + dy);

        public void Inset(int dx, int dy) => Set(Left + dx, Top + dy, Right - dx, Bottom - dy);

        public bool Contains(int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;

        /// <summary>
        /// Only tests overlap here; Android's Rect.Intersect also shrinks this rect to the shared
        /// area when it returns true.
        /// </summary>
        public bool Intersect(Rect r) => Left < r.Right && r.Left < Right && Top < r.Bottom && r.Top < Bottom;

        public void Union(int x, int y)
        {
            Left = Math.Min(Left, x);
            Top = Math.Min(Top, y);
            Right = Math.Max(Right, x);
            Bottom = Math.Max(Bottom, y);
        }
    }

    public class RectF : Java.Lang.Object
    {
        public RectF()
        {
        }

        public RectF(float left, float top, float right, float bottom)
        {
            Set(left, top, right, bottom);
        }

        public RectF(Rect r)
            : this(r.Left, r.Top, r.Right, r.Bottom)
        {
        }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }

        public float Bottom { get; set; }

        public float Width() => Right - Left;

        public float Height() => Bottom - Top;

        public float CenterX() => (Left + Right) / 2;

        public float CenterY() => (Top + Bottom) / 2;

        public void Set(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public void Offset(float dx, float dy) => Set(Left + dx, Top + dy, Right + dx, Bottom + dy);

        public bool Contains(float x, float y) => x >= Left && x < Right && y >= Top && y < Bottom;
    }

    /// <summary>A bitmap: its size and its pixels (ARGB), kept in memory.</summary>
    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed partial class Bitmap : Java.Lang.Object
    {
        private int[] _pixels;

        private Bitmap(int width, int height, Config config)
        {
            Width = width;
            Height = height;
            // A zero or negative size gives an empty pixel array here, where Android's
            // CreateBitmap throws for a width or height below one.
            _pixels = new int[Math.Max(0, width * height)];
            GetConfig = config;
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public Config GetConfig { get; }

        public bool IsRecycled { get; private set; }

        /// <summary>
        /// Always true here; in Android a Rgb565 bitmap reports no alpha.
        /// </summary>
        public bool HasAlpha => true;

        /// <summary>
        /// Counts four bytes per pixel for every config; in Android a Rgb565 bitmap uses two.
        /// </summary>
        public int ByteCount => _pixels.Length * 4;

        public int RowBytes => Width * 4;

        public int Density { get; set; } = 320;

        /// <summary>The encoded image it was decoded from, if any.</summary>
        internal byte[] Encoded { get; set; }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, config);

        public static Bitmap CreateBitmap(Bitmap source) => CreateBitmap(source, 0, 0, source.Width, source.Height);

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
        {
            var bitmap = new Bitmap(width, height, source.GetConfig);
            for (var row = 0; row < height; row++)
            {
                for (var col = 0; col < width; col++)
                {
                    bitmap._pixels[row * width + col] = source.GetPixel(x + col, y + row);
                }
            }
            return bitmap;
        }

        /// <summary>
        /// The matrix and filter are ignored, so no rotation or scaling happens, unlike Android.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter) => CreateBitmap(source, x, y, width, height);

        public static Bitmap CreateBitmap(int[] colors, int width, int height, Config config)
        {
            var bitmap = new Bitmap(width, height, config);
            // A short colour array leaves the remaining pixels zero; Android throws when the array
            // holds fewer than width times height colours.
            Array.Copy(colors, bitmap._pixels, Math.Min(colors.Length, bitmap._pixels.Length));
            return bitmap;
        }

        /// <summary>
        /// Samples the nearest source pixel whatever filter is, where Android filters when it is
        /// true.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int width, int height, bool filter)
        {
            var bitmap = new Bitmap(width, height, src.GetConfig);
            for (var row = 0; row < height; row++)
            {
                for (var col = 0; col < width; col++)
                {
                    bitmap._pixels[row * width + col] = src.GetPixel(col * src.Width / Math.Max(1, width), row * src.Height / Math.Max(1, height));
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Coordinates outside the bitmap give 0 here; Android throws IllegalArgumentException, and
        /// SetPixel below likewise ignores them instead of throwing.
        /// </summary>
        public int GetPixel(int x, int y) => x >= 0 && y >= 0 && x < Width && y < Height ? _pixels[y * Width + x] : 0;

        public void SetPixel(int x, int y, int color)
        {
            if (x >= 0 && y >= 0 && x < Width && y < Height)
            {
                _pixels[y * Width + x] = color;
            }
        }

        public void GetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            for (var row = 0; row < height; row++)
            {
                for (var col = 0; col < width; col++)
                {
                    pixels[offset + row * stride + col] = GetPixel(x + col, y + row);
                }
            }
        }

        public void SetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            for (var row = 0; row < height; row++)
            {
                for (var col = 0; col < width; col++)
                {
                    SetPixel(x + col, y + row, pixels[offset + row * stride + col]);
                }
            }
        }

        public void EraseColor(int color) => Array.Fill(_pixels, color);

        /// <summary>
        /// The config and mutability arguments are ignored, so the copy keeps this bitmap's config,
        /// unlike Android, which converts the copy to the given config.
        /// </summary>
        public Bitmap Copy(Config config, bool isMutable) => CreateBitmap(this);

        /// <summary>Writes the image: the bytes it was decoded from, or its pixels in a plain form.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            // Format and quality are ignored here; Android encodes the pixels in the requested
            // format.
            if (Encoded != null)
            {
                stream.Write(Encoded, 0, Encoded.Length);
                return true;
            }
            var writer = new BinaryWriter(stream);
            writer.Write(Width);
            writer.Write(Height);
            foreach (var pixel in _pixels)
            {
                writer.Write(pixel);
            }
            writer.Flush();
            return true;
        }

        /// <summary>
        /// Both buffer copies do nothing here, unlike Android, which moves the pixel bytes to or
        /// from the buffer.
        /// </summary>
        public void CopyPixelsToBuffer(Java.Nio.Buffer dst)
        {
        }

        public void CopyPixelsFromBuffer(Java.Nio.Buffer src)
        {
        }

        /// <summary>
        /// Only sets the flag; pixels stay readable, where Android throws on most calls to a
        /// recycled bitmap.
        /// </summary>
        public void Recycle() => IsRecycled = true;

        public sealed class Config : Java.Lang.Object
        {
            private readonly string _name;

            private Config(string name)
            {
                _name = name;
            }

            public static Config Argb8888 { get; } = new Config("ARGB_8888");

            public static Config Rgb565 { get; } = new Config("RGB_565");

            public static Config Alpha8 { get; } = new Config("ALPHA_8");

            public override string ToString() => _name;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            private readonly string _name;

            private CompressFormat(string name)
            {
                _name = name;
            }

            public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG");

            public static CompressFormat Png { get; } = new CompressFormat("PNG");

            public static CompressFormat Webp { get; } = new CompressFormat("WEBP");

            public override string ToString() => _name;
        }
    }

    /// <summary>Decodes images: the size is read from PNG and JPEG headers; pixels are not decoded.</summary>
    public static partial class BitmapFactory
    {
        public static Bitmap DecodeFile(string pathName) => File.Exists(pathName) ? DecodeByteArray(File.ReadAllBytes(pathName), 0, (int)new FileInfo(pathName).Length) : null;

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            var bitmap = DecodeFile(pathName);
            return Fill(bitmap, opts);
        }

        public static Bitmap DecodeStream(Stream stream)
        {
            if (stream == null)
            {
                return null;
            }
            using var copy = new MemoryStream();
            stream.CopyTo(copy);
            var bytes = copy.ToArray();
            return DecodeByteArray(bytes, 0, bytes.Length);
        }

        public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts) => Fill(DecodeStream(stream), opts);

        /// <summary>
        /// Gives a blank 1 by 1 bitmap whatever the id, where Android decodes the resource's image.
        /// </summary>
        public static Bitmap DecodeResource(Resources res, int id) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);

        public static Bitmap DecodeResource(Resources res, int id, Options opts) => Fill(DecodeResource(res, id), opts);

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var (width, height) = SizeOf(data, offset, length);
            if (width <= 0)
            {
                return null;
            }
            var bitmap = Bitmap.CreateBitmap(Math.Min(width, 4096), Math.Min(height, 4096), Bitmap.Config.Argb8888);
            bitmap.Encoded = new byte[length];
            Array.Copy(data, offset, bitmap.Encoded, 0, length);
            return bitmap;
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) => Fill(DecodeByteArray(data, offset, length), opts);

        /// <summary>
        /// InSampleSize, InPreferredConfig, InMutable and InScaled are ignored here; Android uses
        /// them to shrink or convert the result. InJustDecodeBounds returning null after the size
        /// is filled matches Android.
        /// </summary>
        private static Bitmap Fill(Bitmap bitmap, Options opts)
        {
            if (opts != null && bitmap != null)
            {
                opts.OutWidth = bitmap.Width;
                opts.OutHeight = bitmap.Height;
                if (opts.InJustDecodeBounds)
                {
                    return null;
                }
            }
            return bitmap;
        }

        private static (int Width, int Height) SizeOf(byte[] data, int offset, int length)
        {
            if (length > 24 && data[offset] == 0x89 && data[offset + 1] == 0x50)
            {
                int Be(int at) => data[offset + at] << 24 | data[offset + at + 1] << 16 | data[offset + at + 2] << 8 | data[offset + at + 3];
                return (Be(16), Be(20));
            }
            if (length > 4 && data[offset] == 0xFF && data[offset + 1] == 0xD8)
            {
                var i = offset + 2;
                while (i + 9 < offset + length)
                {
                    if (data[i] != 0xFF)
                    {
                        i++;
                        continue;
                    }
                    var marker = data[i + 1];
                    var size = data[i + 2] << 8 | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3)
                    {
                        return (data[i + 7] << 8 | data[i + 8], data[i + 5] << 8 | data[i + 6]);
                    }
                    i += 2 + size;
                }
                return (1, 1);
            }
            if (length >= 8)
            {
                // The plain form Bitmap.Compress writes without an encoded source.
                return (BitConverter.ToInt32(data, offset), BitConverter.ToInt32(data, offset + 4));
            }
            return (0, 0);
        }

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int InSampleSize { get; set; } = 1;

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }

            public Bitmap.Config InPreferredConfig { get; set; }

            public bool InMutable { get; set; }

            public bool InScaled { get; set; }
        }
    }

    public class Matrix : Java.Lang.Object
    {
        /// <summary>
        /// Every transform below is a no-op, so Values stays the identity and MapPoints and MapRect
        /// leave their input as it was; Invert returns true without writing inverse, unlike
        /// Android.
        /// </summary>
        public float[] Values { get; } = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

        public void Reset()
        {
        }

        public bool PostRotate(float degrees) => true;

        public bool PostRotate(float degrees, float px, float py) => true;

        public bool PostScale(float sx, float sy) => true;

        public bool PostScale(float sx, float sy, float px, float py) => true;

        public bool PostTranslate(float dx, float dy) => true;

        public bool PreScale(float sx, float sy) => true;

        public bool PreRotate(float degrees) => true;

        public void SetRotate(float degrees)
        {
        }

        public void SetScale(float sx, float sy)
        {
        }

        public bool SetRectToRect(RectF src, RectF dst, ScaleToFit stf) => true;

        public void MapPoints(float[] pts)
        {
        }

        public bool MapRect(RectF rect) => true;

        public bool Invert(Matrix inverse) => true;

        public sealed class ScaleToFit : Java.Lang.Object
        {
            private ScaleToFit()
            {
            }

            public static ScaleToFit Fill { get; } = new ScaleToFit();

            public static ScaleToFit Center { get; } = new ScaleToFit();

            public static ScaleToFit Start { get; } = new ScaleToFit();

            public static ScaleToFit End { get; } = new ScaleToFit();
        }
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        FilterBitmap = 2,
        Dither = 4,
        UnderlineText = 8,
        StrikeThruText = 16,
        FakeBoldText = 32,
    }

    public partial class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            Flags = flags;
        }

        public PaintFlags Flags { get; set; }

        public Color Color { get; set; }

        /// <summary>
        /// Kept apart from Color here; in Android setting Alpha changes the alpha byte of the
        /// paint's colour.
        /// </summary>
        public int Alpha { get; set; } = 255;

        public float StrokeWidth { get; set; }

        public float TextSize { get; set; }

        public bool AntiAlias { get; set; }

        public bool Dither { get; set; }

        public Typeface Typeface { get; set; }

        public Cap StrokeCap { get; set; }

        public Join StrokeJoin { get; set; }

        public Align TextAlign { get; set; }

        public Shader Shader { get; private set; }

        public ColorFilter ColorFilter { get; set; }

        public Xfermode Xfermode { get; private set; }

        public void SetStyle(Style style) => PaintStyle = style;

        internal Style PaintStyle { get; private set; }

        public Shader SetShader(Shader shader) => Shader = shader;

        public Xfermode SetXfermode(Xfermode xfermode) => Xfermode = xfermode;

        public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        public void SetARGB(int a, int r, int g, int b) => Color = Color.Argb(a, r, g, b);

        /// <summary>
        /// An estimate of half the text size per character, where Android measures the glyphs of
        /// the typeface. For example, 4 characters at size 20 give 40.
        /// </summary>
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize * 0.5f;

        public void GetTextBounds(string text, int start, int end, Rect bounds) => bounds.Set(0, 0, (int)MeasureText(text?.Substring(start, end - start)), (int)TextSize);

        public void SetShadowLayer(float radius, float dx, float dy, Color shadowColor)
        {
        }

        public sealed class Style : Java.Lang.Object
        {
            private Style()
            {
            }

            public static Style Fill { get; } = new Style();

            public static Style Stroke { get; } = new Style();

            public static Style FillAndStroke { get; } = new Style();
        }

        public sealed class Cap : Java.Lang.Object
        {
            private Cap()
            {
            }

            public static Cap Round { get; } = new Cap();

            public static Cap Butt { get; } = new Cap();

            public static Cap Square { get; } = new Cap();
        }

        public sealed class Join : Java.Lang.Object
        {
            private Join()
            {
            }

            public static Join Round { get; } = new Join();

            public static Join Miter { get; } = new Join();

            public static Join Bevel { get; } = new Join();
        }

        public sealed class Align : Java.Lang.Object
        {
            private Align()
            {
            }

            public static Align Left { get; } = new Align();

            public static Align Center { get; } = new Align();

            public static Align Right { get; } = new Align();
        }
    }

    public partial class Path : Java.Lang.Object
    {
        public void MoveTo(float x, float y) => Include(x, y);

        public void LineTo(float x, float y) => Include(x, y);

        public void QuadTo(float x1, float y1, float x2, float y2)
        {
            Include(x1, y1);
            Include(x2, y2);
        }

        public void CubicTo(float x1, float y1, float x2, float y2, float x3, float y3)
        {
            Include(x1, y1);
            Include(x2, y2);
            Include(x3, y3);
        }

        public void AddRect(RectF rect, Direction dir) => Include(rect);

        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) => Include(rect);

        public void AddRoundRect(RectF rect, float[] radii, Direction dir) => Include(rect);

        public void AddCircle(float x, float y, float radius, Direction dir) => Include(new RectF(x - radius, y - radius, x + radius, y + radius));

        public void Close()
        {
        }

        public void Reset() => ClearBounds();

        public void SetFillType(FillType ft) => FillType_ = ft;

        public FillType FillType_ { get; private set; }

        public sealed class Direction : Java.Lang.Object
        {
            private Direction()
            {
            }

            public static Direction Cw { get; } = new Direction();

            public static Direction Ccw { get; } = new Direction();
        }

        public sealed class FillType : Java.Lang.Object
        {
            private FillType()
            {
            }

            public static FillType Winding { get; } = new FillType();

            public static FillType EvenOdd { get; } = new FillType();

            public static FillType InverseEvenOdd { get; } = new FillType();

            public static FillType InverseWinding { get; } = new FillType();
        }
    }

    /// <summary>A canvas: calls are accepted and nothing is drawn.</summary>
    public partial class Canvas : Java.Lang.Object
    {
        public Canvas()
        {
        }

        public Canvas(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; private set; }

        public int Width => Bitmap?.Width ?? 0;

        public int Height => Bitmap?.Height ?? 0;

        public void SetBitmap(Bitmap bitmap) => Bitmap = bitmap;

        /// <summary>
        /// Always returns 1 here; Android returns a count that grows with each nested Save.
        /// </summary>
        public int Save() => 1;

        public void Restore()
        {
        }

        public void RestoreToCount(int count)
        {
        }

        public void Translate(float dx, float dy)
        {
        }

        public void Scale(float sx, float sy)
        {
        }

        public void Rotate(float degrees)
        {
        }

        public void Rotate(float degrees, float px, float py)
        {
        }

        public bool ClipRect(Rect rect) => true;

        public bool ClipRect(RectF rect) => true;

        public bool ClipPath(Path path) => true;

        public void DrawColor(Color color)
        {
            // Overwrites every pixel of the bitmap, and the mode overload ignores its mode;
            // Android blends the colour with SrcOver by default.
            Bitmap?.EraseColor(color.ToArgb());
        }

        public void DrawColor(Color color, PorterDuff.Mode mode) => DrawColor(color);

        /// <summary>
        /// Drawing calls from here on leave the bitmap unchanged, unlike Android.
        /// </summary>
        public void DrawRect(Rect rect, Paint paint)
        {
        }

        public void DrawRect(RectF rect, Paint paint)
        {
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawOval(RectF oval, Paint paint)
        {
        }

        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint)
        {
        }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawLines(float[] pts, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
        {
        }

        public void DrawPoint(float x, float y, Paint paint)
        {
        }
    }

    public class Typeface : Java.Lang.Object
    {
        private Typeface(string family, TypefaceStyle style)
        {
            Family = family;
            Style = style;
        }

        public string Family { get; }

        public TypefaceStyle Style { get; }

        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;

        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);

        public static Typeface DefaultBold { get; } = new Typeface("sans-serif", TypefaceStyle.Bold);

        public static Typeface SansSerif { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);

        public static Typeface Serif { get; } = new Typeface("serif", TypefaceStyle.Normal);

        public static Typeface Monospace { get; } = new Typeface("monospace", TypefaceStyle.Normal);

        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);

        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Family, style);

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) => new Typeface(path, TypefaceStyle.Normal);

        public static Typeface CreateFromFile(string path) => new Typeface(path, TypefaceStyle.Normal);
    }

    [Flags]
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    public enum Format
    {
        Unknown = 0,
        Rgba8888 = 1,
        Rgbx8888 = 2,
        Rgb888 = 3,
        Rgb565 = 4,
        Translucent = -3,
        Transparent = -2,
        Opaque = -1,
    }

    public enum ImageFormatType
    {
        Unknown = 0,
        Rgb565 = 4,
        Nv16 = 16,
        Yuy2 = 20,
        Nv21 = 17,
        Jpeg = 256,
        Yuv420888 = 35,
    }

    public class ImageFormat : Java.Lang.Object
    {
        /// <summary>
        /// Android gives 12 for Yuv420888 as well, and -1 for Jpeg and Unknown; here every format
        /// but Nv21 gives 16.
        /// </summary>
        public static int GetBitsPerPixel(ImageFormatType format) => format == ImageFormatType.Nv21 ? 12 : 16;
    }

    public class SurfaceTexture : Java.Lang.Object
    {
        public SurfaceTexture(int texName)
        {
        }

        public void SetDefaultBufferSize(int width, int height)
        {
        }

        public void Release()
        {
        }
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; }

        public PorterDuff.Mode Mode { get; }
    }

    public class LightingColorFilter : ColorFilter
    {
        public LightingColorFilter(int mul, int add)
        {
        }
    }

    public class ColorMatrixColorFilter : ColorFilter
    {
        public ColorMatrixColorFilter(ColorMatrix matrix)
        {
        }

        public ColorMatrixColorFilter(float[] array)
        {
        }
    }

    public class ColorMatrix : Java.Lang.Object
    {
        public void SetSaturation(float sat)
        {
        }
    }

    public class BlendModeColorFilter : ColorFilter
    {
        public BlendModeColorFilter(int color, BlendMode mode)
        {
        }
    }

    public sealed class BlendMode : Java.Lang.Object
    {
        private BlendMode()
        {
        }

        public static BlendMode SrcAtop { get; } = new BlendMode();

        public static BlendMode SrcIn { get; } = new BlendMode();
    }

    public class Xfermode : Java.Lang.Object
    {
    }

    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode)
        {
            Mode = mode;
        }

        public PorterDuff.Mode Mode { get; }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            private readonly string _name;

            private Mode(string name)
            {
                _name = name;
            }

            public static Mode Clear { get; } = new Mode("CLEAR");
            public static Mode Src { get; } = new Mode("SRC");
            public static Mode SrcIn { get; } = new Mode("SRC_IN");
            public static Mode SrcOver { get; } = new Mode("SRC_OVER");
            public static Mode SrcAtop { get; } = new Mode("SRC_ATOP");
            public static Mode DstIn { get; } = new Mode("DST_IN");
            public static Mode DstOut { get; } = new Mode("DST_OUT");
            public static Mode DstOver { get; } = new Mode("DST_OVER");
            public static Mode Multiply { get; } = new Mode("MULTIPLY");
            public static Mode Screen { get; } = new Mode("SCREEN");

            public override string ToString() => _name;
        }
    }

    public class Shader : Java.Lang.Object
    {
        public void SetLocalMatrix(Matrix localM)
        {
        }

        public sealed class TileMode : Java.Lang.Object
        {
            private TileMode()
            {
            }

            public static TileMode Clamp { get; } = new TileMode();

            public static TileMode Repeat { get; } = new TileMode();

            public static TileMode Mirror { get; } = new TileMode();
        }
    }

    public class BitmapShader : Shader
    {
        public BitmapShader(Bitmap bitmap, TileMode tileX, TileMode tileY)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }
    }

    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, int color0, int color1, TileMode tile)
        {
        }

        public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, TileMode tile)
        {
        }
    }

    public class RadialGradient : Shader
    {
        public RadialGradient(float centerX, float centerY, float radius, int centerColor, int edgeColor, TileMode tileMode)
        {
        }
    }

    public class Camera : Java.Lang.Object
    {
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; private set; } = new Rect();

        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        public int Alpha { get; set; } = 255;

        public ColorFilter ColorFilter { get; private set; }

        /// <summary>
        /// Replaces the Rect here, so a Bounds reference taken earlier keeps the old values;
        /// Android updates the same Rect in place.
        /// </summary>
        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);

        public void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

        public void ClearColorFilter() => ColorFilter = null;

        /// <summary>
        /// Stored as the colour filter, so it replaces any filter set before it; Android keeps tint
        /// separate from the colour filter.
        /// </summary>
        public void SetTint(int tintColor) => ColorFilter = new PorterDuffColorFilter(new Color(tintColor), PorterDuff.Mode.SrcIn);

        /// <summary>
        /// A null list tints with colour 0 here, where Android's null clears the tint.
        /// </summary>
        public void SetTintList(ColorStateList tint) => SetTint(tint?.DefaultColor ?? 0);

        public virtual void SetAlpha(int alpha) => Alpha = alpha;

        public virtual Drawable Mutate() => this;

        public virtual void Draw(Canvas canvas)
        {
        }

        public ConstantState GetConstantState() => new ConstantState(this);

        public class ConstantState : Java.Lang.Object
        {
            private readonly Drawable _drawable;

            internal ConstantState(Drawable drawable)
            {
                _drawable = drawable;
            }

            /// <summary>
            /// Returns the same instance; Android builds a new drawable that shares the state.
            /// </summary>
            public Drawable NewDrawable() => _drawable;
        }
    }

    /// <summary>A drawable resource of the app, known by its id and name.</summary>
    public sealed class ResourceDrawable : Drawable
    {
        internal ResourceDrawable(int id, string name)
        {
            ResourceId = id;
            Name = name;
        }

        public int ResourceId { get; }

        public string Name { get; }

        public override string ToString() => "@drawable/" + (Name ?? ResourceId.ToString());
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable()
        {
        }

        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public override string ToString() => Color.ToString();
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap?.Width ?? -1;

        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable()
        {
        }

        /// <summary>
        /// Orientation and colours are ignored, and SetStroke, SetShape and SetCornerRadii below
        /// keep nothing, unlike Android.
        /// </summary>
        public GradientDrawable(Orientation orientation, int[] colors)
        {
        }

        public float CornerRadius { get; set; }

        public void SetColor(int argb) => Color = new Color(argb);

        public void SetColor(ColorStateList colors) => Color = new Color(colors?.DefaultColor ?? 0);

        public Color Color { get; private set; }

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        public void SetCornerRadii(float[] radii)
        {
        }

        public void SetStroke(int width, Color color)
        {
        }

        public void SetShape(ShapeType shape)
        {
        }

        public enum ShapeType
        {
            Rectangle = 0,
            Oval = 1,
            Line = 2,
            Ring = 3,
        }

        public sealed class Orientation : Java.Lang.Object
        {
            private Orientation()
            {
            }

            public static Orientation TopBottom { get; } = new Orientation();

            public static Orientation LeftRight { get; } = new Orientation();
        }
    }

    public class LayerDrawable : Drawable
    {
        public LayerDrawable(Drawable[] layers)
        {
            Layers = layers;
        }

        public Drawable[] Layers { get; }

        public int NumberOfLayers => Layers.Length;

        public Drawable GetDrawable(int index) => Layers[index];

        /// <summary>
        /// Always null here; Android returns the layer with that id.
        /// </summary>
        public Drawable FindDrawableByLayerId(int id) => null;
    }

    public class ShapeDrawable : Drawable
    {
        public Paint Paint { get; } = new Paint();
    }

    public class StateListDrawable : Drawable
    {
        /// <summary>
        /// Ignored here; Android stores the drawable for that state set.
        /// </summary>
        public void AddState(int[] stateSet, Drawable drawable)
        {
        }
    }

    public class AnimationDrawable : Drawable, IAnimatable
    {
        public bool IsRunning { get; private set; }

        public void Start() => IsRunning = true;

        public void Stop() => IsRunning = false;
    }

    public interface IAnimatable : IJavaObject
    {
        bool IsRunning { get; }

        void Start();

        void Stop();
    }

    public class RippleDrawable : LayerDrawable
    {
        /// <summary>
        /// The colour and mask are dropped and content becomes the only layer, even when it is
        /// null.
        /// </summary>
        public RippleDrawable(ColorStateList color, Drawable content, Drawable mask)
            : base(new[] { content })
        {
        }
    }

    public class VectorDrawable : Drawable
    {
    }

    internal sealed class UriDrawable : Drawable
    {
        internal UriDrawable(Android.Net.Uri uri)
        {
            Uri = uri;
        }

        internal Android.Net.Uri Uri { get; }

        public override string ToString() => Uri?.ToString();
    }
}
