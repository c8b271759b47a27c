/*
 * Converts traceability country records into device files and passes them to SendAllFiles with the
 * original items, the DeleteExisting flag and the country file type. Progress follows the
 * zero-or-one rule shared by these jobs and is added after the send call.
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
  internal class SendTraceabilityCountriesJob : BaseSendJob
  {
    private readonly DataUpdateTraceabilityCountries _dataSet;

    public SendTraceabilityCountriesJob(DriverContext context, DataUpdateTraceabilityCountries dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    public override double MaxProgress
    {
      // No items and no delete gives 0. Either a delete request or one or more items gives 1.
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending Traceability Countries");
      List<DataUpdateTraceabilityCountry> dataFiles = _dataSet.Items;
      var converter = new TraceabilityCountryToDigiFileConverter();
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.DataTraceabilityCountryFile);
      // Reusing MaxProgress here keeps a job with nothing to do from moving the progress total.
      Context.CurrentProgress += MaxProgress;
    }
  }
}
