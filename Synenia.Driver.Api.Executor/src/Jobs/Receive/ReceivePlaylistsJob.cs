/*
 * Reads playlist files and converts the whole list with one call that returns the finished
 * playlist set. Unlike the other receive jobs, this one builds no wrapper object.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    internal class ReceivePlaylistsJob : BaseReceiveJob
    {
        public ReceivePlaylistsJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting Playlists");
            var files = GetAllFiles<YapDigiPlaylistFile>(device, YapDeviceSupportedFileTypes.Playlist);
            var converter = new DigiPlaylistFileToDataUpdatePlaylistConverter();
            var playlist = converter.Convert(files.ToList());

            // Replaces any playlists already in the output; progress then rises by the base
            // MaxProgress of 1.
            output.Playlists = playlist;

            Context.CurrentProgress += MaxProgress;
        }
    }
}
