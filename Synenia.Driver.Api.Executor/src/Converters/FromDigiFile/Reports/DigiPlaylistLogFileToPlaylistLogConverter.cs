/*
 * Copies one playlist log entry from a scale into the PlaylistLog report model.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Models.Reports.Playlists;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports
{
    public class DigiPlaylistLogFileToPlaylistLogConverter : IFileConverter<YapDigiPlaylistLogFile, PlaylistLog>
    {
        public PlaylistLog Convert(YapDigiPlaylistLogFile source)
        {
            // Result and Screen are mapped by EnumUtils.Map into the PlaylistLogStatusResultType
            // and PlaylistLogStatusScreenType enums. Count, duration, file name, log time and the
            // numbers are copied as they are.
            return new PlaylistLog
            {
                Count = source.Count, 
                Duration = source.Duration, 
                FileName = source.FileName, 
                LogDateTime = source.LogDateTime,
                LogNumber = source.LogNumber, 
                Result = EnumUtils.Map<PlaylistLogStatusResultType>(source.Result), 
                ScaleNumber = source.ScaleNumber, 
                Screen = EnumUtils.Map<PlaylistLogStatusScreenType>(source.Screen)
            };
        }
    }
}
