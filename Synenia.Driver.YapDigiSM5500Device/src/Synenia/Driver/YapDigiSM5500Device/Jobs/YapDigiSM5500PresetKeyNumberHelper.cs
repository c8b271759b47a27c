/*
 * Splits a decimal preset key number into keyboard, group and key parts, and builds it back from
 * them. 211005 splits into keyboard 2, group 11 and key 5, and those three give 211005 again. The
 * round trip only works with groups below 100 and keys below 1000.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    public class YapDigiSM5500PresetKeyNumberHelper
    {
        public int GetKeyboardNumber(int keyNumber)
        {
            return keyNumber / 100000;
        }

        public int GetPresetGroupNumber(int keyNumber)
        {
            return (keyNumber % 100000) / 1000;
        }

        internal int GetPresetKeyNumber(int keyNumber)
        {
            return (keyNumber % 100000) % 1000;
        }

        public int GetPresetKeyNumber(int keyboardNumber, int presetGroupNumber, int keyNumber)
        {
            return (keyboardNumber * 100000) + (presetGroupNumber * 1000) + keyNumber;
        }
    }
}
