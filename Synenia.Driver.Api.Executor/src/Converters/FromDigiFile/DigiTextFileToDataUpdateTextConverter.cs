/*
 * Reads a scale text record into a DataUpdateText, the counterpart of
 * DataUpdateTextToDigiTextFileConverter.
 */
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Texts;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    public class DigiTextFileToDataUpdateTextConverter : IFileConverter<YapDigiTextFile, DataUpdateText>
    {
        public DataUpdateText Convert(YapDigiTextFile source)
        {
            // TextNames reaches Lines only through FromDigiString, while TextNumber is copied
            // unchanged as Number.
            DataUpdateText text = new DataUpdateText
                                      {
                                          Number = source.TextNumber,
                                          Lines = source.TextNames.FromDigiString()
                                      };
            return text;
        }
    }
}
