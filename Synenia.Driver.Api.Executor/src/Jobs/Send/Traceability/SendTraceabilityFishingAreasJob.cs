/*
 * Converts traceability fishing area records into device files and sends them with SendAllFiles,
 * together with the original items and the DeleteExisting flag. The job is worth one progress unit
 * when it has a delete to perform or items to send, and zero otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send.Traceability
{
  internal class SendTraceabilityFishingAreasJob : BaseSendJob
  {
    private readonly DataUpdateTraceabilityFishingAreas _dataSet;

    public SendTraceabilityFishingAreasJob(DriverContext context, DataUpdateTraceabilityFishingAreas dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    public override double MaxProgress
    {
      // With DeleteExisting true the job counts as work even if Items is empty, so the result is
      // 1.
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending Traceability Fishing Areas");
      List<DataUpdateTraceabilityFishingArea> dataFiles = _dataSet.Items;
      var converter = new TraceabilityFishingAreaToDigiFileConverter();
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.DataTraceabilityFishingAreaFile);
      // The progress added equals the value declared above, so a skipped, empty job adds 0 to the
      // context total.
      Context.CurrentProgress += MaxProgress;
    }
  }
}
