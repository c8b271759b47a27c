/*
 * Converts a colour bitmap into a 1-bit black-and-white bitmap. On Win32NT platforms
 * ConvertImageTo1bb uses GDI: it creates a two-colour DIB section and selects the source and the
 * DIB into memory device contexts. It then paints the target with a black brush and lets BitBlt do
 * the colour-to-mono conversion, optionally inverted, before copying the result into a managed
 * Bitmap and releasing the GDI handles it made. On other platforms ConvertImageTo1bbManaged
 * thresholds each pixel itself.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Synenia.Driver.YapDigiDevice.Tools
{
    public static class YapFastColorConversion
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct BITMAPINFO
        {
            public uint biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public uint biCompression;
            public uint biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public uint biClrUsed;
            public uint biClrImportant;
            public byte blue0;
            public byte green0;
            public byte red0;
            public byte reserved0;
            public byte blue1;
            public byte green1;
            public byte red1;
            public byte reserved1;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern int DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDIBSection(IntPtr p0, ref BITMAPINFO p1, uint p2, out IntPtr p3, IntPtr p4, uint p5);

        [DllImport("gdi32.dll")]
        public static extern int BitBlt(IntPtr hdcDst, int xDst, int yDst, int w, int h, IntPtr hdcSrc, int xSrc, int ySrc, int rop);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateSolidBrush(uint color);

        [DllImport("user32.dll")]
        public static extern int FillRect(IntPtr hdc, ref RECT pRect, IntPtr hBrush);

        /// <summary>
        /// Standard GDI raster operation codes: SRCCOPY copies the source, and NOTSRCCOPY copies
        /// its inverse.
        /// </summary>
        public static int SRCCOPY = 0xCC0020;
        public static int NOTSRCCOPY = 0x330008;

        //Compression formats
        private static uint BI_RGB = 0;

        //DIB color table identifiers
        private static uint DIB_RGB_COLORS = 0;

        public static Bitmap ConvertImageTo1bb(Bitmap b, bool invertColors)
        {
            int width;
            int height;
            IntPtr sourceHbitmap;
            BITMAPINFO bitmapInfo;
            IntPtr pArray;
            IntPtr hDC;
            IntPtr sourceHdc;
            IntPtr memoryHdc;
            IntPtr brush;
            RECT rect;
            Bitmap result;

            // GDI exists on Windows only; elsewhere the same conversion is done in managed code.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return ConvertImageTo1bbManaged(b, invertColors);
            }

            width = b.Width;
            height = b.Height;
            // GetHbitmap creates a GDI bitmap from the managed one, which is released with
            // DeleteObject at the end.
            sourceHbitmap = b.GetHbitmap();

            // These members are common to all bitmaps
            bitmapInfo = new BITMAPINFO();
            // 40 is the byte size of the header fields alone, without the colour table.
            bitmapInfo.biSize = 40;
            bitmapInfo.biWidth = width;
            bitmapInfo.biHeight = height;
            bitmapInfo.biPlanes = 1;
            bitmapInfo.biBitCount = 1;
            bitmapInfo.biCompression = BI_RGB;
            // Rounds each row up to whole bytes. Because + binds before &, a width of 100 becomes
            // 104 bits, or 13 bytes per row.
            bitmapInfo.biSizeImage = (uint)((width + 7 & 0xfffffff8) * height / 8);
            // 7874 pixels per metre is about 200 dots per inch, the same resolution that the
            // managed conversion sets.
            bitmapInfo.biXPelsPerMeter = 7874;
            bitmapInfo.biYPelsPerMeter = 7874;
            bitmapInfo.biClrUsed = 2;
            bitmapInfo.biClrImportant = 2;

            // Color table(RGBA) interpreted as RGB reserved
            bitmapInfo.red0 = 0;
            bitmapInfo.green0 = 0;
            bitmapInfo.blue0 = 0;
            bitmapInfo.reserved0 = 0;

            bitmapInfo.red1 = 255;
            bitmapInfo.green1 = 255;
            bitmapInfo.blue1 = 255;
            bitmapInfo.reserved1 = 0;

            // new Bitmap
            IntPtr resultHbitmap = CreateDIBSection(IntPtr.Zero, ref bitmapInfo, DIB_RGB_COLORS, out pArray, IntPtr.Zero, 0);

            //sourceHdc
            hDC = GetDC(IntPtr.Zero);
            // Both memory contexts are made compatible with the screen DC from GetDC(IntPtr.Zero).
            // A bitmap has to be selected into a DC before BitBlt can read it or write to it.
            sourceHdc = CreateCompatibleDC(hDC);
            SelectObject(sourceHdc, sourceHbitmap);

            //memoryHdc
            memoryHdc = CreateCompatibleDC(hDC);
            SelectObject(memoryHdc, resultHbitmap);

            // Paint the destination blank(black)
            brush = CreateSolidBrush(0);

            rect = new RECT();
            rect.bottom = height;
            rect.left = width;
            rect.top = 0;
            rect.right = 0;

            FillRect(memoryHdc, ref rect, brush);

            // Blt will automatically convert from DDB to DIB format and from color to mono

            if (invertColors)
            {
                // With a 1-bit destination, BitBlt converts colour to monochrome, and NOTSRCCOPY
                // stores the inverted result.
                BitBlt(memoryHdc, 0, 0, width, height, sourceHdc, 0, 0, NOTSRCCOPY);
            }
            else
            {
                BitBlt(memoryHdc, 0, 0, width, height, sourceHdc, 0, 0, SRCCOPY);
            }

            // FromHbitmap copies the image into a new managed Bitmap, so the GDI bitmap can be
            // deleted right after.
            result = Image.FromHbitmap(resultHbitmap);

            // The DCs are deleted first and the screen DC is handed back, and only then are the
            // bitmaps and the brush deleted, once they are no longer selected into any DC.
            DeleteDC(sourceHdc);
            DeleteDC(memoryHdc);
            ReleaseDC(IntPtr.Zero, hDC);
            DeleteObject(sourceHbitmap);
            DeleteObject(resultHbitmap);
            DeleteObject(brush);

            return result;
        }

        /// <summary>
        /// Managed form of the GDI copy above: a 1-bit bitmap with black at palette index 0 and
        /// white at 1. Each pixel (laid over light grey where transparent, as GetHbitmap does)
        /// takes the nearer of black and white; with invertColors the pixel is inverted first.
        /// </summary>
        public static Bitmap ConvertImageTo1bbManaged(Bitmap b, bool invertColors)
        {
            int width = b.Width;
            int height = b.Height;
            Bitmap result = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            System.Drawing.Imaging.ColorPalette palette = result.Palette;
            palette.Entries[0] = Color.Black;
            palette.Entries[1] = Color.White;
            result.Palette = palette;
            result.SetResolution(200, 200);

            System.Drawing.Imaging.BitmapData bits = result.LockBits(new Rectangle(0, 0, width, height),
                System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            // One row buffer is reused; clearing it for each row makes every pixel start as index
            // 0, black.
            byte[] row = new byte[bits.Stride];
            for (int y = 0; y < height; y++)
            {
                Array.Clear(row, 0, row.Length);
                for (int x = 0; x < width; x++)
                {
                    Color c = b.GetPixel(x, y);
                    // Sums the three channels (0 to 765) after mixing with light grey (211 per
                    // channel) by alpha: an opaque pixel counts as R+G+B, and a fully transparent
                    // one as 633.
                    int sum = (c.R + c.G + c.B) * c.A / 255 + 3 * Color.LightGray.R * (255 - c.A) / 255;
                    if (invertColors)
                    {
                        sum = 765 - sum;
                    }
                    // A sum above half of 765, that is 383 or more, makes the pixel white. Opaque
                    // grey 128,128,128 sums to 384 and turns white, or black when inverted, since
                    // 765 - 384 = 381.
                    if (sum * 2 > 765)
                    {
                        // Pixels are packed most significant bit first, so x = 10 sets bit 0x20 in
                        // byte 1.
                        row[x >> 3] |= (byte)(0x80 >> (x & 7));
                    }
                }
                // Copies the whole padded row to its place in the locked bits; Scan0 plus y ×
                // Stride is the start of row y.
                Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, row.Length);
            }
            result.UnlockBits(bits);

            return result;
        }

    }
}
