/*
 * Holds a numbered image both as a string and as a Bitmap.
 */
using System.Drawing;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    public interface IYapNETImageItem
    {
        string Image { get; set; }
        int Numer { get; set; }

        Bitmap Obraz { get; set; }
    }
}
