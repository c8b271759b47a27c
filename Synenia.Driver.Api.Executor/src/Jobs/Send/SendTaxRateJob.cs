/*
 * Converts tax rate records to device tax files and passes them to SendAllFiles with the source
 * items, the DeleteExisting flag and the tax rate file type. Progress uses the same zero-or-one
 * rule as the other send jobs, so an empty set with no delete reports nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Tax;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
  internal class SendTaxRateJob : BaseSendJob
  {
    private readonly DataUpdateTaxRates _dataSet;

    public SendTaxRateJob(DriverContext context, DataUpdateTaxRates dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    public override double MaxProgress
    {
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending taxFiles");
      List<DataUpdateTaxRate> dataFiles = _dataSet.Items;
      var converter = new DataUpdateTaxRateToDigiTaxFileConverter();
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.DataTaxRates);
      // Adding MaxProgress rather than a fixed 1 keeps the reported amount equal to what the job
      // declared, so an idle run adds 0.
      Context.CurrentProgress += MaxProgress;
    }
  }
}
