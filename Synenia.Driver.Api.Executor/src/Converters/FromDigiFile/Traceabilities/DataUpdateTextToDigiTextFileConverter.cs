/*
 * Builds the scale text record for a DataUpdateText, the opposite direction to
 * DigiTextFileToDataUpdateTextConverter.
 */
using System;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Texts;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile.Traceabilities
{
    public class DataUpdateTextToDigiTextFileConverter : IFileConverter<DataUpdateText, YapDigiTextFile>
    {
        public YapDigiTextFile Convert(DataUpdateText source)
        {
            YapDigiTextFile txt = new YapDigiTextFile();
            txt.TextNumber = source.Number;

            // A deleted text is sent as its number plus FlagForDeleting, and Lines is not read.
            // Otherwise Lines passes through ToDigiString into TextNames.
            if (source.IsDeleted)
            {
                txt.FlagForDeleting = true;
            }
            else
            {
                txt.TextNames = source.Lines.ToDigiString();
            }
            return txt;
        }
    }
}
