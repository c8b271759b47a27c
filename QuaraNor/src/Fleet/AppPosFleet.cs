/*
 * Talks to the fleet application on the POS bridge: it tests the connection, prints receipt text
 * and uploads a grayscale image. Each call goes to the static PBWrapper functions when no
 * CreekInterface was given, and to the stored creek_if object otherwise. Every call first checks
 * the bridge return code and throws PosBridgeException if it is not OK. Printing and graphics then
 * also check the transaction status and throw a plain Exception if it is not OK. LoadGraphics can
 * first shrink the image through ResizeToFit, then crops it to the size limits and packs one byte
 * per pixel.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;

namespace QuaraNor.Fleet
{
    /// <summary>
    /// Of the constructor arguments, only creek_if is stored; the BrateVel argument is not kept in
    /// any field.
    /// </summary>
    class AppPosFleet : QuaraNor.Fleet.IAppFleet
    {
        /// <summary>
        /// Size limits for the uploaded image. Larger bitmaps are cropped to these sizes in
        /// LoadGraphics, and when resize is set they are scaled toward them first.
        /// </summary>
        const int GRAPHICS_WIDTH_MAX = 384;
        const int GRAPHICS_HEIGHT_MAX = 240;

        /// <summary>
        /// A null value routes every call straight to PBWrapper.
        /// </summary>
        CreekInterface creek_if = null;

        internal AppPosFleet(BrateVel bratevel, ref CreekInterface creek_if)
        {
            this.creek_if = creek_if;
        }

        public string ConnectionTest()
        {
            // The eight-space string is passed by ref, and whatever the callee leaves in it is
            // returned as the terminal id.
            string tid = new string(' ', 8);
            uint resp = (uint)PB_ERRORCODE.INTERNAL_ERROR;
            if (creek_if == null)
                resp = PBWrapper.ConnectionTest((uint)POS_APPS.FLEET, ref tid);
            else 
                resp = creek_if.ConnectionTest((uint)POS_APPS.FLEET, ref tid);

            if (resp != (uint)PB_ERRORCODE.OK)
                throw new PosBridgeException(resp, "ConnectionTest");
            return tid;
        }

        // Wydruk paragonu
        public void PrintReceipt(string text, APPTRX_FLAGS flags = APPTRX_FLAGS.NONE)
        {
            int trx_status = -1;
            uint resp = (uint)PB_ERRORCODE.INTERNAL_ERROR;

            if (creek_if == null)
                resp = PBWrapper.UtaAppPrintReceipt(text, ref trx_status, (uint)flags);
            else
                resp = creek_if.UtaAppPrintReceipt(text, ref trx_status, (uint)flags);

            if (resp != (uint)PB_ERRORCODE.OK)
                throw new PosBridgeException(resp, "PrintReceipt");
            // The return code covers only the call itself and the status covers the print, so a
            // call that returned OK can still throw here.
            TRX_STATUS trx_status_conv = BrateVel.EnumCast<TRX_STATUS>(trx_status);
            if (trx_status_conv != TRX_STATUS.OK)
                throw new Exception("Błąd wydruku paragonu: " + trx_status_conv.ToString());

        }

        public void LoadGraphics(Image image, bool resize, APPTRX_FLAGS flags = APPTRX_FLAGS.NONE)
        {
            // The cast requires the Image to be a Bitmap; any other Image subtype throws
            // InvalidCastException.
            Bitmap bmp = (Bitmap)image;
            if (resize)
                bmp = ResizeToFit((Bitmap)image); 
            
            // Cropping step. Without resize, a 500x300 bitmap sends only its top-left 384x240
            // pixels.
            uint width = (uint)Math.Min(bmp.Width, GRAPHICS_WIDTH_MAX);
            uint height = (uint)Math.Min(bmp.Height, GRAPHICS_HEIGHT_MAX);

          
            // The buffer is row-major with one byte per pixel, so pixel (x, y) lands at index
            // y*width+x.
            byte[] buffer = new byte[width * height];

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color px = bmp.GetPixel(x, y);
                    // The grey level is the plain mean of R, G and B, and alpha is ignored. For
                    // example, (255, 0, 0) gives 85.
                    buffer[y * width + x] = (byte)((px.R+px.G+px.B)/3);
                }
            }

            int trx_status = -1;
            uint resp = (uint)PB_ERRORCODE.INTERNAL_ERROR;

            if (creek_if == null)
            {

                // PBWrapper takes a raw pointer, so the bytes are copied into unmanaged memory,
                // which the finally block frees even if the call throws. creek_if takes the
                // managed array directly.
                IntPtr buffer_dll = System.Runtime.InteropServices.Marshal.AllocHGlobal(buffer.Length);
                try
                {
                    Marshal.Copy(buffer, 0, buffer_dll, buffer.Length);
                    resp = PBWrapper.UtaAppLoadGraphics(buffer_dll, width, height, ref trx_status, (uint)flags);
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer_dll);
                }
            }
            else
                resp = creek_if.UtaAppLoadGraphics(buffer, width, height, ref trx_status, (uint)flags);

            if (resp != (uint)PB_ERRORCODE.OK)
                throw new PosBridgeException(resp, "LoadGraphics");

            TRX_STATUS trx_status_conv = BrateVel.EnumCast<TRX_STATUS>(trx_status);
            if (trx_status_conv != TRX_STATUS.OK)
                throw new Exception("Błąd Ładowania grafiki: " + trx_status_conv.ToString());
        }

        /// <summary>
        /// Only scales down, and an image within both limits is returned as the same object.
        /// Example: 768x480 gives ratio 2 and size 384x240. Example: 1000x200 keeps height 200, but
        /// its width of 1000 exceeds 384, so the ratio becomes 1000/384 and the height becomes 76.
        /// </summary>
        private Bitmap ResizeToFit(Bitmap OriginalImage)
        {
            int originalHeight = OriginalImage.Size.Height;
            int originalWidth = OriginalImage.Size.Width;
            // image is bigger than maximum values
            if (originalHeight > GRAPHICS_HEIGHT_MAX || originalWidth > GRAPHICS_WIDTH_MAX )
            {
                // resize to the maximum height if the height is bigger than the max
                int newHeight = originalHeight > GRAPHICS_HEIGHT_MAX ? GRAPHICS_HEIGHT_MAX : originalHeight;
                // keeping aspect ratio calculate newWidth = originalWidth/(originalHeight/newHeight)
                decimal ratio = originalHeight / (decimal)newHeight;
                int newWidth = (int)(originalWidth / ratio);
                // if newWidth is bigger than maximum resize to have the same aspect ratio
                if (newWidth > GRAPHICS_WIDTH_MAX)
                {
                    ratio = (decimal)newWidth / (decimal)GRAPHICS_WIDTH_MAX;
                    newWidth = GRAPHICS_WIDTH_MAX;
                    newHeight = (int)(newHeight / ratio);
                }
                Bitmap bmp = new Bitmap(newWidth, newHeight);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // The whole original image is stretched into the new size, so no part of it is
                    // cut off.
                    g.DrawImage(OriginalImage, 0, 0, newWidth, newHeight);
                }
                return bmp;
            }
            else
                return OriginalImage; // image is smaller than maximum width and height
        }

    }
}
