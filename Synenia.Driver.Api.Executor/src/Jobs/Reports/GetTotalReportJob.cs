/*
 * Downloads the total report from the device, converts each file to a Total and passes the
 * TotalResponse to SaveResultsFile. With Clear set, it then clears the report through
 * DeleteAllFiles. Results leave through the save call, not through a DataUpdate. In a dry run
 * nothing is read, saved, cleared or counted. The BaseJob GetAllFiles may return null for an
 * unsupported type; here that skips both the save and the clear instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports;
using Synenia.Driver.Api.Models.DataUpdate.Reports;
using Synenia.Driver.Api.Models.Reports.Total;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Reports
{
    internal class GetTotalReportJob : BaseJob, ITransmissionSendJob
    {
        private readonly DataUpdateTotalReport _report;
        /// <summary>
        /// The job creates one converter and reuses it for every conversion.
        /// </summary>
        private readonly DigiTotalFileToTotalConverter _converter = new DigiTotalFileToTotalConverter();


        public GetTotalReportJob(DriverContext context, DataUpdateTotalReport report) : base(context)
        {
            _report = report;
        }

        public override double MaxProgress
        {
            // Clear true gives 2 steps and false gives 1. If Clear is true and the read returns
            // null, progress ends at 1 of 2.
            get { return 1 + (_report.Clear ? 1 : 0); }
        }

        public void Execute(IDevice device)
        {

            if (Config.DryRun)
            {
                return;
            }

            Context.StartStep("Getting Total report");

            var totalReports = GetAllFiles<YapDigiTotalFile>(device, YapDeviceSupportedFileTypes.TotalReport);

            if (totalReports != null)
            {
                var files = totalReports.ToList();
                Context.Info("Converting {0} results", files.Count);

                var response = new TotalResponse();
                response.Items.AddRange(ConvertFiles<YapDigiTotalFile, Total>(files, _converter));

                SaveResultsFile(response);
            }

            // Counts the read step; the clear step below counts its own.
            Context.CurrentProgress += 1;

            // Totals are cleared only after a non-null download, so they are never erased unread.
            if (_report.Clear && totalReports != null)
            {
                Context.Info("Clearing report on scale");
                DeleteAllFiles(device, YapDeviceSupportedFileTypes.TotalReport);
                Context.CurrentProgress += 1;
            }
        }
    }
}
