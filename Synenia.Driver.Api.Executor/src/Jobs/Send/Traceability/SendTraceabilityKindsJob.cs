using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send.Traceability
{
  /// <summary>
  /// Replaces the kinds on the device with the given set.
  /// </summary>
  internal class SendTraceabilityKindsJob : BaseSendJob
  {
    private readonly DataUpdateTraceabilityKinds _dataSet;

    public SendTraceabilityKindsJob(DriverContext context, DataUpdateTraceabilityKinds dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    /// <summary>
    /// Contributes one unit only if a delete is requested or kinds are given; otherwise zero.
    /// </summary>
    public override double MaxProgress
    {
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending kinds");
      List<DataUpdateTraceabilityKind> dataFiles = _dataSet.Items;
      var converter = new TraceabilityKindToDigiFileConverter();
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.TraceabilityKind);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
