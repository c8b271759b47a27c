/*
 * Converts traceability gear type records into device files and passes them to SendAllFiles with
 * the source items, the DeleteExisting flag and the gear type file type. As with the other send
 * jobs, it reports one progress unit only when something must be deleted or sent.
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
  internal class SendTraceabilityGearTypesJob : BaseSendJob
  {
    private readonly DataUpdateTraceabilityGearTypes _dataSet;

    public SendTraceabilityGearTypesJob(DriverContext context, DataUpdateTraceabilityGearTypes dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    public override double MaxProgress
    {
      // 0 only when Items is empty and DeleteExisting is false. Any item or a requested delete
      // makes it 1.
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending gear types");
      List<DataUpdateTraceabilityGearType> dataFiles = _dataSet.Items;
      var converter = new TraceabilityGearTypeToDigiFileConverter();
      // Cast gives the converted gear type files the base file type SendAllFiles takes, and ToList
      // runs the conversion at once.
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.DataTraceabilityGearTypeFile);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
