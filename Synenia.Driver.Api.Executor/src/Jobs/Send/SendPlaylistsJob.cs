/*
 * Sends a playlist data set to a device as one batch. When DeleteExisting is set, playlist timing
 * files and then playlist files are wiped from the device, and records flagged IsDeleted are
 * dropped. The remaining records are then converted and sent in a single SendAllFiles call. The
 * job clears the data set's DeleteExisting flag itself before sending.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Playlists;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    class SendPlaylistsJob : BaseSendJob
    {

        private readonly Models.DataUpdate.Playlists.DataUpdatePlaylists _dataSet;

        public SendPlaylistsJob(
            DriverContext context,
            Models.DataUpdate.Playlists.DataUpdatePlaylists dataSet)
            : base(context)
        {
            this._dataSet = dataSet;
        }

        /// <summary>
        /// Reports one unit of progress when there is a wipe or at least one item, otherwise zero.
        /// </summary>
        public override double MaxProgress
        {
            get
            {
                return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0;
            }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending Playlists");
            
            var items = _dataSet.Items;
            var converter = new DataUpdatePlaylistToDigiPlaylistFileConverter(this);
            
            if (_dataSet.DeleteExisting)
            {
                DeleteAllFiles(device, YapDeviceSupportedFileTypes.RM72XX_PlaylistTiming);
                // Once the files are wiped, records flagged IsDeleted have nothing left to remove,
                // so they are filtered out of the list that gets converted and sent.
                items = items.Where(m => !m.IsDeleted).ToList();
                DeleteAllFiles(device, YapDeviceSupportedFileTypes.RM72XX_Playlist);
                items = items.Where(m => !m.IsDeleted).ToList();
            }

            var files =
                ConvertFilesList(items, converter)
                .Cast<YapDigiAbstractFile>()
                .ToList();

            // The flag is cleared on the shared data set object, so SendAllFiles receives false,
            // and the MaxProgress read below counts 1 only when Items is non-empty.
            _dataSet.DeleteExisting = false;
            SendAllFiles(device, files, _dataSet.DeleteExisting, items, YapDeviceSupportedFileTypes.RM72XX_PlaylistTiming);

            Context.CurrentProgress += MaxProgress;
        }

    }
}
