/*
 * Converts a Bitmap to a one-bit-per-pixel black and white Bitmap through Windows GDI.
 * ConvertImageTo1bb creates a two-color DIB section, selects the source and target bitmaps into
 * memory device contexts, blackens the target and then blits the source into it, so GDI maps each
 * source pixel to one of the two palette colors. The result is wrapped as a new Bitmap, and the
 * GDI handles are freed afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Synenia.Driver.YapDigiDevice.Utils
{
    public static class FastColorConversion
    {
        /// <summary>
        /// Raster operation codes for BitBlt: SRCCOPY copies the source as it is and NOTSRCCOPY
        /// copies its inverse, which is how invertColors swaps black and white.
        /// </summary>
        public const int SRCCOPY = 13369376;
        public const int NOTSRCCOPY = 3342344;
        /// <summary>
        /// Lays out a BITMAPINFOHEADER followed by a two-entry color table for the one-bit image
        /// built below; CreateDIBSection reads the fields in this order and size.
        /// </summary>
        public struct Bitmapinfo
        {
            public uint biSize;
            public int biWidth;
            public int biHeight;
            public Int16 biPlanes;
            public Int16 biBitCount;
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

        /// <summary>
        /// Mirrors the Win32 RECT passed to FillRect.
        /// </summary>
        public struct Rect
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
        public static extern int BitBlt(IntPtr hdcDst, int xDst, int yDst, int w, int h, IntPtr hdcSrc, int xSrc, int ySrc, int rop);
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateSolidBrush(uint color);
        [DllImport("User32.dll")]
        public static extern int FillRect(IntPtr hdc, [In] ref Rect pRect, IntPtr hBrush);

        [DllImport("gdi32.dll")]
        static extern IntPtr CreateDIBSection(IntPtr hdc, [In] ref Bitmapinfo bmi, uint Usage, out IntPtr bits, IntPtr hSection, uint dwOffset);

        static uint BI_RGB = 0, DIB_RGB_COLORS = 0;

        /// <summary>
        /// Returns a new Bitmap and leaves b unchanged.
        /// </summary>
        public static Bitmap ConvertImageTo1bb(Bitmap b, bool invertColors)
        {
            // GDI exists on Windows only; elsewhere the managed copy of this conversion is used.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return Tools.YapFastColorConversion.ConvertImageTo1bbManaged(b, invertColors);
            int ix = b.Width, iy = b.Height;
            // GetHbitmap yields a new GDI handle, which is freed with DeleteObject at the end.
            IntPtr hbmOld = b.GetHbitmap();
            Bitmapinfo bi = new Bitmapinfo();
            // 40 is the size of the header part alone, without the two color entries that follow
            // it.
            bi.biSize = 40;
            bi.biWidth = ix;
            bi.biHeight = iy;
            bi.biPlanes = 1;
            bi.biBitCount = 1;
            bi.biCompression = BI_RGB;
            // Rounds the width up to a multiple of 8 bits and multiplies by the height, in bytes:
            // width 10 and height 4 give 16 * 4 / 8 = 8.
            bi.biSizeImage = (uint)(((ix + 7) & 0xFFFFFFF8) * iy / 8);
            bi.biXPelsPerMeter = 7874;
            bi.biYPelsPerMeter = 7874;
            bi.biClrUsed = 2;
            bi.biClrImportant = 2;
            // Palette entry 0 is black and entry 1 is white, so each bit of the result picks one
            // of them.
            bi.red0 = 0;
            bi.green0 = 0;
            bi.blue0 = 0;
            bi.reserved0 = 0;
            bi.red1 = 255;
            bi.green1 = 255;
            bi.blue1 = 255;
            bi.reserved1 = 0;
            IntPtr pBits;
            // hbm is the two-color target; it is deleted only after the result Bitmap has been
            // made from it.
            IntPtr hbm = CreateDIBSection(IntPtr.Zero, ref bi, DIB_RGB_COLORS, out pBits, IntPtr.Zero, 0);
            // The screen DC serves only as a template for the two memory DCs and is released at
            // the end.
            IntPtr winDC = GetDC(IntPtr.Zero);
            IntPtr dc1 = CreateCompatibleDC(winDC);
            SelectObject(dc1, hbmOld);
            IntPtr dc2 = CreateCompatibleDC(winDC);
            SelectObject(dc2, hbm);
            // A black brush (color 0) clears the target before the copy.
            IntPtr br = CreateSolidBrush(0);
            Rect rect = new Rect();
            rect.bottom = iy;
            rect.left = ix;
            rect.top = 0;
            rect.right = 0;
            FillRect(dc2, ref rect, br);
            // Both blits cover the full ix by iy area starting at the origin of each bitmap.
            if (invertColors)
                BitBlt(dc2, 0, 0, ix, iy, dc1, 0, 0, NOTSRCCOPY);
            else
                BitBlt(dc2, 0, 0, ix, iy, dc1, 0, 0, SRCCOPY);
            // The managed Bitmap is built from hbm before any handle is released.
            Bitmap ret = Image.FromHbitmap(hbm);
            // The DCs are deleted first, so the bitmaps are no longer selected into any DC when
            // DeleteObject frees them.
            DeleteDC(dc1);
            DeleteDC(dc2);
            ReleaseDC(IntPtr.Zero, winDC);
            DeleteObject(br);
            DeleteObject(hbmOld);
            DeleteObject(hbm);
            return ret;
        }
    }

}
