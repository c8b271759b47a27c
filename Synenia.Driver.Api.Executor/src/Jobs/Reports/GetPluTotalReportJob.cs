/*
 * Reads the fresh PLU total files from the device, converts them into a PluTotalResponse for
 * SaveResultsFile, and, when Clear is requested, deletes them on the device after the conversion.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Reports;
using Synenia.Driver.Api.Models.Reports.PluTotals;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Reports
{
	class GetPluTotalReportJob :
		BaseJob,
		ITransmissionSendJob
	{
		private readonly DataUpdatePluTotalReport _report;
		private readonly DigiPluTotalFileToPluTotalConverter _converter = new DigiPluTotalFileToPluTotalConverter();

		public GetPluTotalReportJob(
			DriverContext context,
			DataUpdatePluTotalReport report)
			: base(context)
		{
			_report = report;
		}

		public override double MaxProgress => 1 + (_report.Clear ? 1 : 0);

		public void Execute(IDevice device)
		{
			if (Config.DryRun)
				return;

			Context.StartStep("Getting PLU Total report");

			// The list holds every downloaded file, so the logged count matches what ConvertFiles
			// receives; null means nothing was returned and no response is saved.
			var files = GetAllFiles<YapDigiPLUTotalFile>(device, YapDeviceSupportedFileTypes.FreshPluTotals)?.ToList();
			if (files != null)
			{
				Context.Info("Converting {0} results", files.Count);
				var response = new PluTotalResponse();
				response.Items.AddRange(ConvertFiles(files, _converter));
				SaveResultsFile(response);
			}
			// Counts the download step whether or not any files arrived.
			Context.CurrentProgress++;

			if (_report.Clear && files != null)
			{
				Context.Info("Clearing report on scale");
				DeleteAllFiles(device, YapDeviceSupportedFileTypes.FreshPluTotals);
				Context.CurrentProgress++;
			}

		}
	}
}
