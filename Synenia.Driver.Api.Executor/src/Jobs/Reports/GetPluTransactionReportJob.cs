/*
 * Downloads PLU transaction files, converts them into a PluTransactionResponse passed to
 * SaveResultsFile, and optionally clears them from the device once conversion is done.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports;
using Synenia.Driver.Api.Models.DataUpdate.Reports;
using Synenia.Driver.Api.Models.Reports.PluTransactions;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Reports
{
	class GetPluTransactionReportJob : 
		BaseJob, 
		ITransmissionSendJob
	{
		private readonly DataUpdatePluTransactionReport _report;
		private readonly DigiPluTransactionFileToPluTransactionConverter _converter = new DigiPluTransactionFileToPluTransactionConverter();

		public GetPluTransactionReportJob(
			DriverContext context,
			DataUpdatePluTransactionReport report)
			: base(context)
		{
			_report = report;
		}

		/// <summary>
		/// For example Clear false gives 1 and Clear true gives 2, matching the two progress
		/// increments below.
		/// </summary>
		public override double MaxProgress => 1 + (_report.Clear ? 1 : 0);

		public void Execute(IDevice device)
		{
			if (Config.DryRun)
				return;

			Context.StartStep("Getting PLU Transaction report");

			// ToList evaluates the download result once; a null return skips both the save and the
			// clear below.
			var files = GetAllFiles<YapDigiPLUTransactionFile>(device, YapDeviceSupportedFileTypes.PluTransactions)?.ToList();
			if (files != null)
			{
				Context.Info("Converting {0} results", files.Count);
				var response = new PluTransactionResponse();
				response.Items.AddRange(ConvertFiles(files, _converter));
				SaveResultsFile(response);
			}
			Context.CurrentProgress++;

			// Deletion comes after SaveResultsFile in the same call, so the files are converted
			// before they are removed.
			if (_report.Clear && files != null)
			{
				Context.Info("Clearing report on scale");
				DeleteAllFiles(device, YapDeviceSupportedFileTypes.PluTransactions);
				Context.CurrentProgress++;
			}
		}
	}
}
