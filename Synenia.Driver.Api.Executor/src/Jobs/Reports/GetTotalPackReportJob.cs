/*
 * Downloads the total pack report from the device, converts it and hands the response to
 * SaveResultsFile. If the request asks to clear, it then calls DeleteAllFiles for the report type.
 * The job runs through Execute(device) and writes no DataUpdate. A dry run returns at once, with
 * no step and no progress. This job derives from BaseJob directly, so GetAllFiles can return null
 * for an unsupported type, and the job then saves nothing and does not clear.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports;
using Synenia.Driver.Api.Models.DataUpdate.Reports;
using Synenia.Driver.Api.Models.Reports.TotalPack;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Reports
{
    internal class GetTotalPackReportJob : BaseJob, ITransmissionSendJob
    {
        private readonly DataUpdateTotalPackReport _report;
        /// <summary>
        /// The job creates one converter and reuses it for every conversion.
        /// </summary>
        private readonly DigiTotalPackFileToTotalPackConverter _converter = new DigiTotalPackFileToTotalPackConverter();

        public GetTotalPackReportJob(DriverContext context, DataUpdateTotalPackReport report) : base(context)
        {
            _report = report;
        }

        public override double MaxProgress
        {
            // One step for the read, plus one for the clear: Clear true gives 2 and false gives 1.
            // If Clear is true and the read returns null, progress stops at 1 of 2.
            get { return 1 + (_report.Clear ? 1 : 0);}
        }

        public void Execute(IDevice device)
        {
            if (Config.DryRun)
            {
                return;
            }

            Context.StartStep("Getting Total Pack report");

            var totalReports = GetAllFiles<YapDigiTotalPackFile>(device, YapDeviceSupportedFileTypes.TotalPackReport);

            if (totalReports != null)
            {
                var files = totalReports.ToList();
                Context.Info("Converting {0} results", files.Count);

                var response = new TotalPackResponse();
                response.Items.AddRange(ConvertFiles<YapDigiTotalPackFile, TotalPack>(files, _converter));
                
                SaveResultsFile(response);
            }

            // Counts the read step; the clear step below counts its own.
            Context.CurrentProgress += 1;

            // Totals are cleared only after a non-null download, so they are never erased unread.
            if (_report.Clear && totalReports != null)
            {
                Context.Info("Clearing report on scale");
                DeleteAllFiles(device, YapDeviceSupportedFileTypes.TotalPackReport);
                Context.CurrentProgress += 1;
            }
        }
    }
}
