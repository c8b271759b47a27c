/*
 * Downloads the device's clerk-total files, converts them into a ClerkTotalReportResponse that is
 * passed to SaveResultsFile, and, when the request asks for it, deletes those files from the
 * device afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports;
using Synenia.Driver.Api.Models.DataUpdate.Reports;
using Synenia.Driver.Api.Models.Reports.Clerks;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Reports
{
	class GetClerkTotalReportJob :
		BaseJob,
		ITransmissionSendJob
	{
		private readonly DataUpdateClerkTotalReport _report;
		private readonly DigiClerkTotalFileToClerkTotalConverter _converter = new DigiClerkTotalFileToClerkTotalConverter();

		public GetClerkTotalReportJob(
			DriverContext context,
			DataUpdateClerkTotalReport report)
			: base(context)
		{
			_report = report;
		}

		/// <summary>
		/// One unit for the download step plus one when Clear is set, so Clear true gives 2 and
		/// Clear false gives 1.
		/// </summary>
		public override double MaxProgress => 1 + (_report.Clear ? 1 : 0);

		public void Execute(IDevice device)
		{
			if (Config.DryRun)
				return;

			Context.StartStep("Getting Clerk Total report");

			// ToList fixes the downloaded sequence once, so the logged count, the conversion and
			// the later clear check all use the same list; a null result stays null and skips
			// saving.
			var files = GetAllFiles<YapDigiClerkTotalFile>(device, YapDeviceSupportedFileTypes.ClerkTotals)?.ToList();
			if (files != null)
			{
				Context.Info("Converting {0} results", files.Count);
				var response = new ClerkTotalReportResponse();
				response.Items.AddRange(ConvertFiles(files, _converter));
				SaveResultsFile(response);
			}
			Context.CurrentProgress++;

			if (_report.Clear && files != null)
			{
				Context.Info("Clearing report on scale");
				DeleteAllFiles(device, YapDeviceSupportedFileTypes.ClerkTotals);
				Context.CurrentProgress++;
			}
		}
	}
}
