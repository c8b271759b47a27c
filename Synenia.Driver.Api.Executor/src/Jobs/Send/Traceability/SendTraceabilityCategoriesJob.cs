/*
 * Converts traceability category records into device files and sends them through SendAllFiles
 * with the source items and the DeleteExisting flag. Like the other send jobs, it declares one
 * progress unit only when there is something to delete or send, and adds exactly that amount once
 * the send call returns.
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
  internal class SendTraceabilityCategoriesJob : BaseSendJob
  {
    private readonly DataUpdateTraceabilityCategories _dataSet;

    public SendTraceabilityCategoriesJob(DriverContext context, DataUpdateTraceabilityCategories dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    public override double MaxProgress
    {
      // The value is 1 if DeleteExisting is set or Items has any entry, and 0 only when both are
      // false.
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending Traceability Categories");
      List<DataUpdateTraceabilityCategory> dataFiles = _dataSet.Items;
      var converter = new TraceabilityCategoryToDigiFileConverter();
      // Cast<YapDigiAbstractFile> throws InvalidCastException during ToList if a converted element
      // is not of that base type.
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.DataTraceabilityCategoryFile);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
