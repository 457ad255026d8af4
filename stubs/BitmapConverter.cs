// Stand-in for OpenCvSharp4.Extensions (not served here): BitmapConverter.ToBitmap / ToMat,
// copying the pixels row by row (strides respected) for CV_8UC1 / CV_8UC3 / CV_8UC4 and 8bpp indexed / 24bpp / 32bpp bitmaps.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OpenCvSharp.Extensions
{
    /// <summary>
    /// ToBitmap and ToMat each map the source type to its counterpart and throw
    /// NotSupportedException for any other type. Both then share Copy, which moves width ×
    /// element-size bytes per row through one managed buffer. A 32bpp RGB bitmap is first copied
    /// into four channels and then converted to three.
    /// </summary>
    public static class BitmapConverter
    {
        public static Bitmap ToBitmap(this Mat src)
        {
            PixelFormat format;
            if (src.Type() == MatType.CV_8UC1) format = PixelFormat.Format8bppIndexed;
            else if (src.Type() == MatType.CV_8UC3) format = PixelFormat.Format24bppRgb;
            else if (src.Type() == MatType.CV_8UC4) format = PixelFormat.Format32bppArgb;
            else throw new NotSupportedException("Mat type " + src.Type() + " is not supported");

            Bitmap dst = new Bitmap(src.Width, src.Height, format);
            if (format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = dst.Palette;
                for (int i = 0; i < 256; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                dst.Palette = palette;
            }
            Copy(dst, ImageLockMode.WriteOnly, src, false);
            return dst;
        }

        public static Mat ToMat(this Bitmap src)
        {
            MatType type;
            switch (src.PixelFormat)
            {
                case PixelFormat.Format8bppIndexed: type = MatType.CV_8UC1; break;
                case PixelFormat.Format24bppRgb: type = MatType.CV_8UC3; break;
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppRgb: type = MatType.CV_8UC4; break;
                default: throw new NotSupportedException("Pixel format " + src.PixelFormat + " is not supported");
            }
            Mat dst = new Mat(src.Height, src.Width, type);
            Copy(src, ImageLockMode.ReadOnly, dst, true);
            if (src.PixelFormat == PixelFormat.Format32bppRgb)
            {
                // No alpha in this format: three channels, as for 24bpp.
                using (dst)
                {
                    return dst.CvtColor(ColorConversionCodes.BGRA2BGR);
                }
            }
            return dst;
        }

        private static void Copy(Bitmap bitmap, ImageLockMode mode, Mat mat, bool toMat)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), mode, bitmap.PixelFormat);
            try
            {
                int rowBytes = bitmap.Width * mat.ElemSize();
                byte[] row = new byte[rowBytes];
                for (int y = 0; y < bitmap.Height; y++)
                {
                    IntPtr bmpRow = data.Scan0 + y * data.Stride;
                    IntPtr matRow = mat.Ptr(y);
                    Marshal.Copy(toMat ? bmpRow : matRow, row, 0, rowBytes);
                    Marshal.Copy(row, 0, toMat ? matRow : bmpRow, rowBytes);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }
    }
}
