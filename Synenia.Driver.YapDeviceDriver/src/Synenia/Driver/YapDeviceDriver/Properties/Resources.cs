using System.Drawing;

namespace Synenia.Driver.YapDeviceDriver.Properties
{
    /// <summary>
    /// Images of the status window. The original embedded pictures are not in the tree, so plain
    /// ones are drawn here.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The picture of the cancel button: a red cross.
        /// </summary>
        internal static Image ButtonCancelAltImage()
        {
            Bitmap image = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(image))
            using (Pen pen = new Pen(Color.Red, 2))
            {
                g.DrawLine(pen, 3, 3, 12, 12);
                g.DrawLine(pen, 12, 3, 3, 12);
            }
            return image;
        }

        /// <summary>
        /// The picture on the left of the window.
        /// </summary>
        internal static Image TestImage()
        {
            Bitmap image = new Bitmap(64, 64);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(SystemColors.Control);
                g.FillEllipse(Brushes.SteelBlue, 8, 8, 48, 48);
            }
            return image;
        }
    }
}
