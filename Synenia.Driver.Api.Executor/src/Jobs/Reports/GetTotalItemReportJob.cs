/*
 * Fetches total-item files from the device, converts them into a TotalItemResponse passed to
 * SaveResultsFile, and may then delete the same file type on the device.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports;
using Synenia.Driver.Api.Models.DataUpdate.Reports;
using Synenia.Driver.Api.Models.Reports.TotalItem;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Reports
{
	class GetTotalItemReportJob :
		BaseJob,
		ITransmissionSendJob
	{
		private readonly DataUpdateTotalItemReport _report;
		private readonly DigiTotalItemFileToTotalItemConverter _converter = new DigiTotalItemFileToTotalItemConverter();

		public GetTotalItemReportJob(
			DriverContext context,
			DataUpdateTotalItemReport report)
			: base(context)
		{
			_report = report;
		}

		/// <summary>
		/// Clear true gives 2 steps, Clear false gives 1.
		/// </summary>
		public override double MaxProgress => 1 + (_report.Clear ? 1 : 0);

		public void Execute(IDevice device)
		{
			if (Config.DryRun)
				return;

			Context.StartStep("Getting Total Item report");

			// ToList keeps one materialized list for the count, the conversion and the null check
			// that guards deletion.
			var files = GetAllFiles<YapDigiTotalItemFile>(device, YapDeviceSupportedFileTypes.TotalItemTotals)?.ToList();
			if (files != null)
			{
				Context.Info("Converting {0} results", files.Count);
				var response = new TotalItemResponse();
				response.Items.AddRange(ConvertFiles(files, _converter));
				SaveResultsFile(response);
			}
			// Counts the download step even when files is null.
			Context.CurrentProgress++;

			// Totals are deleted only after a non-null download, so they are never erased unread.
			if (_report.Clear && files != null)
			{
				Context.Info("Clearing report on scale");
				DeleteAllFiles(device, YapDeviceSupportedFileTypes.TotalItemTotals);
				// This second unit is only reached when clearing ran, so Clear with a null
				// download leaves progress at 1 of 2.
				Context.CurrentProgress++;
			}
		}
	}
}
