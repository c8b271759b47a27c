using System.Collections.Generic;

using Synenia.Driver.YapDataInterface.DataObjects;

namespace TextListUtilities
{
    internal static class TextListHelper
    {
        /// <summary>
        /// Zwraca indeks tekstu o tej samej czcionce i tresci, a gdy go brak dodaje go na koniec listy
        /// </summary>
        /// <param name="textList">lista tekstow</param>
        /// <param name="text">szukany tekst</param>
        /// <returns>indeks tekstu w liscie</returns>
        internal static int FindOrAddText(List<IYapDataTextAndFont> textList, IYapDataTextAndFont text)
        {
            int index = -1;
            for (int i = 0; i < textList.Count; i++)
            {
                IYapDataTextAndFont item = textList[i];
                if (item.Font == text.Font && item.Text == text.Text)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)
            {
                textList.Add(text);
                index = textList.Count - 1;
            }

            return index;
        }
    }
}
