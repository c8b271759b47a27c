/*
 * Downloads real-time receipt buffer files, converts them into a RealTimeReceiptBufferResponse
 * given to SaveResultsFile, and deletes the buffer on the device if Clear is set and a download
 * came back.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Reports;
using Synenia.Driver.Api.Models.Reports.RealTimeReceiptBuffers;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Reports
{
	class GetRealTimeReceiptBufferReportJob :
		BaseJob,
		ITransmissionSendJob
	{
		private readonly DataUpdateRealTimeReceiptBufferReport _report;
		private readonly DigiRealTimeReceiptBufferFileToRTReceiptBufferConverter _converter = new DigiRealTimeReceiptBufferFileToRTReceiptBufferConverter();

		public GetRealTimeReceiptBufferReportJob(
			DriverContext context,
			DataUpdateRealTimeReceiptBufferReport report)
			: base(context)
		{
			_report = report;
		}

		/// <summary>
		/// One unit for the download plus one for clearing when Clear is true.
		/// </summary>
		public override double MaxProgress => 1 + (_report.Clear ? 1 : 0);

		public void Execute(IDevice device)
		{
			// Dry run exits before StartStep, so the job reports no step and no progress.
			if (Config.DryRun)
				return;

			Context.StartStep("Getting RT Receipt Buffer report");

			// The receipt buffer is read through the RTReceiptBuffer file type.
			var files = GetAllFiles<YapDigiRTReceiptBufferFile>(device, YapDeviceSupportedFileTypes.RTReceiptBuffer)?.ToList();
			if (files != null)
			{
				Context.Info("Converting {0} results", files.Count);
				var response = new RealTimeReceiptBufferResponse();
				response.Items.AddRange(ConvertFiles(files, _converter));
				SaveResultsFile(response);
			}
			// Incremented even for a null download, so without Clear the job always ends at its
			// MaxProgress of 1.
			Context.CurrentProgress++;

			if (_report.Clear && files != null)
			{
				Context.Info("Clearing report on scale");
				DeleteAllFiles(device, YapDeviceSupportedFileTypes.RTReceiptBuffer);
				Context.CurrentProgress++;
			}
		}
	}
}
