/*
 * Converts traceability cutting place records into device files and hands the list, the source
 * items and the DeleteExisting flag to SendAllFiles. The job weighs one progress unit when a
 * delete is requested or any item exists, and adds that same weight after sending.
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
  internal class SendTraceabilityCuttingPlacesJob : BaseSendJob
  {
    private readonly DataUpdateTraceabilityCuttingPlaces _dataSet;

    public SendTraceabilityCuttingPlacesJob(DriverContext context, DataUpdateTraceabilityCuttingPlaces dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    public override double MaxProgress
    {
      // Example: DeleteExisting false and five items gives 1, and DeleteExisting false and zero
      // items gives 0.
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending Traceability Cutting Places");
      List<DataUpdateTraceabilityCuttingPlace> dataFiles = _dataSet.Items;
      var converter = new TraceabilityCuttingPlaceToFileConverter();
      // Cast converts each converter result to the common base file type that SendAllFiles takes,
      // so one list type serves every file kind.
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.DataTraceabilityCuttingPlaceFile);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
