/*
 * Converts between numbered elements, whose Number counts from one, and plain integer lists
 * indexed from zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Executor.Utils
{
    public class LinkedElementHelper
    {
        /// <summary>
        /// Map list of linked elements to numerical list of the values.
        /// </summary>
        public static List<int> MapToNumberList(List<LinkedElement> elements, int itemCount, int defaultValue = 0)
        {
            List<int> valueList;

            if (elements != null && elements.Any())
            {
                // The list grows past itemCount to fit the highest Number: itemCount 3, elements
                // 2→5 and 5→null, and default 0 give [0, 5, 0, 0, 0].
                var itemCountInModel = Math.Max(itemCount, elements.Max(m => m.Number));

                valueList = ListHelper.CreateAndInitalizeList(itemCountInModel, defaultValue);

                // OrderBy is stable, so among duplicate numbers the last one in input order wins;
                // a null Value stores defaultValue.
                foreach (var item in elements.OrderBy(m => m.Number))
                {
                    valueList[item.Number - 1] = item.Value ?? defaultValue;
                }
            }
            else
            {
                valueList = ListHelper.CreateAndInitalizeList(itemCount, defaultValue);
            }

            return valueList;
        }

        /// <summary>
        /// Map numerical list with values to list of linked elements.
        /// </summary>
        public static List<LinkedElement> MapToLinkedElement(List<int> list)
        {
            var elements = new List<LinkedElement>();

            if (list.Any())
            {
                // Position i-1 becomes Number i, and an empty list yields no elements.
                for (var i = 1; i <= list.Count; i++)
                {
                    elements.Add(new LinkedElement {Number = i, Value = list[i-1]});
                }
            }

            return elements;
        }
    }
}
