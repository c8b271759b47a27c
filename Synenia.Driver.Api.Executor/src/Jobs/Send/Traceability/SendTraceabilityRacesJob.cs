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
  /// Replaces the races on the device with the given set.
  /// </summary>
  internal class SendTraceabilityRacesJob : BaseSendJob
  {
    private readonly DataUpdateTraceabilityRaces _dataSet;

    public SendTraceabilityRacesJob(DriverContext context, DataUpdateTraceabilityRaces dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    /// <summary>
    /// Contributes one unit only if a delete is requested or races are given; otherwise zero.
    /// </summary>
    public override double MaxProgress
    {
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending races");
      List<DataUpdateTraceabilityRace> dataFiles = _dataSet.Items;
      var converter = new TraceabilityRaceToDigiFileConverter();
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.TraceabilityBreed);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
