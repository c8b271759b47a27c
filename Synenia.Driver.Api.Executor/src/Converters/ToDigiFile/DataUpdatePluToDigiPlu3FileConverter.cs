/*
 * Maps a PLU data update onto a YapDigiPlu3File: the number, a status matched by name, and four
 * multi-language name lists. ToDigiString turns each name list into YapDigiDeviceString items.
 * ConvertCodepage then rebuilds those items, copying text and font size and attaching the encoding
 * for that list's code page. When a code page is given, it also re-encodes every text with
 * ConvertToEncoding.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Plus;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdatePluToDigiPlu3FileConverter : IFileConverter<DataUpdatePlu, YapDigiPlu3File>
    {
        private readonly string _dataDirectory;

        public DataUpdatePluToDigiPlu3FileConverter(string dataDirectory)
        {
            _dataDirectory = dataDirectory;
        }

        public YapDigiPlu3File Convert(DataUpdatePlu source)
        {
            // Status is parsed from the name of Plu3Status, ignoring case. Enum.Parse throws
            // unless that name matches a YapPlu3StatusTypes member.
            return new YapDigiPlu3File
            {
                PLUNumber = source.Number,
                Status = (YapPlu3StatusTypes)Enum.Parse(typeof(YapPlu3StatusTypes), source.Plu3Status.ToString(), true),
                Names1 = ConvertCodepage(source.MultiLanguageName1.ToDigiString(), source.MultiLanguageName1Codepage),
                Names2 = ConvertCodepage(source.MultiLanguageName2.ToDigiString(), source.MultiLanguageName2Codepage),
                Names3 = ConvertCodepage(source.MultiLanguageName3.ToDigiString(), source.MultiLanguageName3Codepage),
                Names4 = ConvertCodepage(source.MultiLanguageName4.ToDigiString(), source.MultiLanguageName4Codepage)
            };
        }

        private List<YapDigiDeviceMultiLanguageString> ConvertCodepage(List<YapDigiDeviceString> texts, string codePage)
        {
            var result = new List<YapDigiDeviceMultiLanguageString>();
            // Encoding.GetEncoding throws on an unknown code page name. A null or empty name
            // leaves the encoding null.
            var encoding = string.IsNullOrEmpty(codePage) ? null : Encoding.GetEncoding(codePage);
            foreach (var item in texts)
            {
                var text = new YapDigiDeviceMultiLanguageString
                {
                    Text = item.Text,
                    FontSize = item.FontSize,
                    Encoding = encoding,
                };
                result.Add(text);
            }

            // Without a code page, the copied texts are returned unchanged.
            if (string.IsNullOrEmpty(codePage)) return result;

            for (var i = 0; i < result.Count; i++)
            {
                // Re-encoding runs only after every item is built, using the same encoding object
                // already stored on each item.
                result[i].Text = result[i].Text.ConvertToEncoding(encoding);
            }

            return result;
        }
    }
}
