// Stand-in for Android.Graphics' images and drawing: a Bitmap is the image's bytes as they came (PNG, JPEG or
// GIF), with its width and height read from the image's header; decoding data that is no such image gives null
// (as BitmapFactory does); Compress writes the bytes as they are. Canvas and Paint measure and draw nothing.
using System.Buffers.Binary;
using Android.Content;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        private readonly byte[] _data;

        private Bitmap(byte[] data, int width, int height) { _data = data; Width = width; Height = height; }

        public int Width { get; }
        public int Height { get; }

        /// <summary>The image's size from its header, or null when the bytes are no PNG, JPEG or GIF.</summary>
        internal static Bitmap From(byte[] d)
        {
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
                return new Bitmap(d, BinaryPrimitives.ReadInt32BigEndian(d.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(d.AsSpan(20)));
            if (d.Length >= 10 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F')
                return new Bitmap(d, BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(6)), BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(8)));
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return null;
            // JPEG: walk the segments to the frame header (SOFn), which holds height then width.
            for (var i = 2; i + 9 < d.Length && d[i] == 0xFF;)
            {
                var marker = d[i + 1];
                if (marker is >= 0xC0 and <= 0xCF and not 0xC4 and not 0xC8 and not 0xCC)
                    return new Bitmap(d, BinaryPrimitives.ReadUInt16BigEndian(d.AsSpan(i + 7)), BinaryPrimitives.ReadUInt16BigEndian(d.AsSpan(i + 5)));
                i += 2 + BinaryPrimitives.ReadUInt16BigEndian(d.AsSpan(i + 2));
            }
            return null;
        }

        /// <summary>Writes the image's bytes as they are (the format and quality are not applied).</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(_data);
            return true;
        }

        public async Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream)
        {
            await stream.WriteAsync(_data);
            return true;
        }

        public enum CompressFormat
        {
            Jpeg = 0,
            Png = 1,
        }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => Bitmap.From(data.AsSpan(offset, length).ToArray());

        public static Bitmap DecodeStream(Stream stream)
        {
            using var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return Bitmap.From(buffer.ToArray());
        }

        public static async Task<Bitmap> DecodeStreamAsync(Stream stream)
        {
            using var buffer = new MemoryStream();
            await stream.CopyToAsync(buffer);
            return Bitmap.From(buffer.ToArray());
        }
    }

    /// <summary>Decodes an image a content resolver opens; data that is no image throws, as ImageDecoder does.</summary>
    public static class ImageDecoder
    {
        public sealed class Source : Java.Lang.Object
        {
            internal Source(Func<Stream> open) { Open = open; }
            internal Func<Stream> Open { get; }
        }

        public static Source CreateSource(ContentResolver cr, Android.Net.Uri uri) => new(() => cr.OpenInputStream(uri));

        public static Bitmap DecodeBitmap(Source src)
        {
            using var stream = src.Open();
            return BitmapFactory.DecodeStream(stream) ?? throw new Java.IO.IOException("Input contained an error.");
        }
    }

    public class Point : Java.Lang.Object
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class Canvas : Java.Lang.Object
    {
        public void DrawText(Java.Lang.ICharSequence text, int start, int end, float x, float y, Paint paint) { }
    }

    /// <summary>Every character measures one unit wide; font metrics are zero.</summary>
    public class Paint : Java.Lang.Object
    {
        public int GetFontMetricsInt(FontMetricsInt fmi) => 0;

        public int GetTextWidths(Java.Lang.ICharSequence text, int start, int end, float[] widths)
        {
            Array.Fill(widths, 1f, 0, end - start);
            return end - start;
        }

        public class FontMetricsInt : Java.Lang.Object
        {
        }
    }
}
