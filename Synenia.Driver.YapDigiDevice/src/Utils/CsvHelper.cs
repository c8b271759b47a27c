/*
 * Splits one delimited text line into fields, keeping quoted fields that contain the separator and
 * doubled quotes inside them.
 */
using System;
using System.Collections.Generic;

namespace Synenia.Driver.YapDigiDevice.Utils
{
    public static class CsvHelper
    {
        /// <summary>
        /// For `a,"b,c",d` with ',' the split gives a, "b, c" and d; "b opens a quoted field held
        /// in ret, c" closes it, and the result is a, b,c and d. If a quoted field never closes,
        /// its gathered pieces never reach the result.
        /// </summary>
        public static List<string> ParseRow(string line, char separator)
        {
            bool multi = false;
            var result = new List<string>();

            string[] collection = line.Split(separator);

            string ret = string.Empty;
            string entry = string.Empty;
            for (int x = 0; x < collection.Length; x++)
            {
                entry = collection[x];
                if (entry != string.Empty)
                {//replace escaped quotes with BEL char
                    // An entry of exactly two quotes skips the replacement, so it is read as an
                    // opening and closing quote and gives an empty field.
                    if (entry != "\"\"")
                    {
                        // The opening quote is skipped before replacing, so `"say ""hi"""` becomes
                        // quote, say, BEL, hi, BEL, quote; stripping the outer quotes and
                        // restoring BEL then yields say "hi".
                        int start = (!multi && entry.TrimStart().StartsWith("\"")) ? entry.IndexOf('"') + 1 : 0;
                        entry = entry.Substring(0, start) + entry.Substring(start).Replace("\"\"", "\a");
                    }
                    if (entry.Trim().StartsWith("\"") && !multi)
                    {
                        entry = entry.Substring(1);
                        if (entry.Trim().EndsWith("\""))
                        {
                            entry = entry.Substring(0, entry.Length - 1);
                        }
                        else
                        {
                            ret = entry + separator;
                            multi = true;
                        }
                    }
                    else if (entry.Trim().EndsWith("\""))
                    {
                        entry = entry.Substring(0, entry.Length - 1);
                        if (multi)
                        {
                            entry = ret + entry;
                        }
                        multi = false;
                    }
                    else if (multi)
                    {
                        ret += entry + separator;
                        multi = true;
                    }
                }
                else if (multi)
                {
                    // Empty pieces inside an open quoted field stand for adjacent separators, so
                    // one separator is kept for each.
                    ret += entry + separator;
                }
                if (!multi)
                {
                    // BEL turns back into a quote only once the field is complete.
                    entry = entry.Replace('\a', '"');
                    result.Add(entry);
                }
            }
            return result;
        }
    }
}
