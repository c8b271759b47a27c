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
  /// Replaces the slaughter places on the device with the given set.
  /// </summary>
  internal class SendTraceabilitySlaughterPlacesJob : BaseSendJob
  {
    private readonly DataUpdateTraceabilitySlaughterPlaces _dataSet;

    public SendTraceabilitySlaughterPlacesJob(DriverContext context, DataUpdateTraceabilitySlaughterPlaces dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    /// <summary>
    /// Contributes one unit only if a delete is requested or slaughter places are given; otherwise zero.
    /// </summary>
    public override double MaxProgress
    {
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending slaughter places");
      List<DataUpdateTraceabilitySlaughterPlace> dataFiles = _dataSet.Items;
      var converter = new TraceabilitySlaughterPlaceToDigiFileConverter();
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.TraceabilitySlaughterhouse);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
