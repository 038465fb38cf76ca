// Stands in for the ImageBlurFilter library (ExtBitmap), which no package registry serves:
// a Gaussian blur of a bitmap, the one filter the program calls (ToolBlur.Blur_Image).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ImageBlurFilter
{
    public static class ExtBitmap
    {
        public enum BlurType
        {
            GaussianBlur3x3
        }

        /// <summary>
        /// Returns a blurred copy of the bitmap (3x3 Gaussian kernel 1-2-1, edges clamped).
        /// </summary>
        public static Bitmap ImageBlurFilter(Bitmap sourceBitmap, BlurType blurType)
        {
            int[,] kernel = { { 1, 2, 1 }, { 2, 4, 2 }, { 1, 2, 1 } };
            const int factor = 16;
            int w = sourceBitmap.Width, h = sourceBitmap.Height;

            Bitmap src = sourceBitmap.PixelFormat == PixelFormat.Format32bppArgb ? sourceBitmap : sourceBitmap.Clone(new Rectangle(0, 0, w, h), PixelFormat.Format32bppArgb);
            BitmapData sd = src.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] input = new byte[sd.Stride * h];
            Marshal.Copy(sd.Scan0, input, 0, input.Length);
            int stride = sd.Stride;
            src.UnlockBits(sd);
            if (src != sourceBitmap) src.Dispose();

            byte[] output = new byte[input.Length];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    for (int c = 0; c < 4; c++)
                    {
                        int sum = 0;
                        for (int ky = -1; ky <= 1; ky++)
                        {
                            int yy = Math.Min(h - 1, Math.Max(0, y + ky));
                            for (int kx = -1; kx <= 1; kx++)
                            {
                                int xx = Math.Min(w - 1, Math.Max(0, x + kx));
                                sum += input[yy * stride + xx * 4 + c] * kernel[ky + 1, kx + 1];
                            }
                        }
                        output[y * stride + x * 4 + c] = (byte)(sum / factor);
                    }
                }
            }

            Bitmap result = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            BitmapData rd = result.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < h; y++)
                Marshal.Copy(output, y * stride, rd.Scan0 + y * rd.Stride, w * 4);
            result.UnlockBits(rd);
            return result;
        }
    }
}
