/*
 * Reads a shop name record back from one XML ROW element, taking the shop number from Number and
 * up to five name lines from Name1 to Name5.
 */
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiDevice;
using System.Xml.Linq;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using System;

namespace App.ShopNameRead
{
    internal sealed class ShopNameDecodeJob : YapDigiDEL700AbstractDecodeJob
    {
        public ShopNameDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string data)
        {
            YapDigiShopNameFile result = new YapDigiShopNameFile();

            try
            {
                XElement row = XElement.Parse(data);

                // A malformed document, or a missing or non-integer Number, throws here. The outer
                // catch then marks the result corrupted with the full exception text, and the
                // partly filled result is still returned.
                result.ShopNumber = Int32.Parse(row.Attribute("Number").Value);

                // A missing NameN attribute throws here and the exception is swallowed. Names read
                // so far are kept and the result is not marked corrupted, so with only Name1 and
                // Name2 present, Names holds two entries.
                try
                {
                    for (int i = 0; i < 5; i++)
                    {
                        // CRLF pairs are removed rather than kept as line breaks.
                        result.Names.Add(new YapDigiDeviceString(row.Attribute("Name" + (i + 1).ToString()).Value.Replace("\r\n", String.Empty), YapFontSizeTypes.Size1));
                    }
                }
                catch { }
            }
            catch (Exception ex)
            {
                result.IsCorrupted = true;
                result.CorruptedInfo = ex.ToString();
            }

            return result;
        }

    }
}
