/*
 * Fetches the playlist log files from the device, converts them into a PlaylistLogReportResponse
 * for SaveResultsFile, and can then clear those logs on the device.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports;
using Synenia.Driver.Api.Models.DataUpdate.Reports;
using Synenia.Driver.Api.Models.Reports.Playlists;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Reports
{
	class GetMultimediaReportJob :
		BaseJob,
		ITransmissionSendJob
	{
		private readonly DataUpdateMultimediaReport _report;
		private readonly DigiPlaylistLogFileToPlaylistLogConverter _converter = new DigiPlaylistLogFileToPlaylistLogConverter();

		public GetMultimediaReportJob(
			DriverContext context,
			DataUpdateMultimediaReport report)
			: base(context)
		{
			_report = report;
		}

		/// <summary>
		/// Download is one unit and clearing another, so MaxProgress is 1 or 2.
		/// </summary>
		public override double MaxProgress => 1 + (_report.Clear ? 1 : 0);

		public void Execute(IDevice device)
		{
			// In dry-run mode the job returns before any step starts or any progress moves.
			if (Config.DryRun)
				return;

			Context.StartStep("Getting Multimedia report");

			var files = GetAllFiles<YapDigiPlaylistLogFile>(device, YapDeviceSupportedFileTypes.MultimediaPlaylistLog)?.ToList();
			if (files != null)
			{
				Context.Info("Converting {0} results", files.Count);
				var response = new PlaylistLogReportResponse();
				response.Items.AddRange(ConvertFiles(files, _converter));
				SaveResultsFile(response);
			}
			Context.CurrentProgress++;

			// With Clear set but no files returned, deletion is skipped and progress stops at 1 of
			// 2.
			if (_report.Clear && files != null)
			{
				Context.Info("Clearing report on scale");
				DeleteAllFiles(device, YapDeviceSupportedFileTypes.MultimediaPlaylistLog);
				Context.CurrentProgress++;
			}
		}
	}
}
