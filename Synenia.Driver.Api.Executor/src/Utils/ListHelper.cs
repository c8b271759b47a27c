/*
 * Builds a list of length copies of one value; a zero or negative length gives an empty list.
 */
using System.Collections.Generic;

namespace Synenia.Driver.Api.Executor.Utils
{
    class ListHelper
    {
        public static List<T> CreateAndInitalizeList<T>(int length, T initialValue)
        {
            var list = new List<T>();

            for (var i = 0; i < length; i++)
            {
                list.Add(initialValue);
            }

            return list;
        }
    }
}
