/*
 * Converts tray records into device tray files and hands them to SendAllFiles with the original
 * items, the DeleteExisting flag and the tray file type. The job adds one unit of progress if it
 * had to delete or send something, and zero when the set is empty and no delete is asked for.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Tray;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
  internal class SendTraysJob : BaseSendJob
  {
    private readonly DataUpdateTrayFiles _dataSet;

    public SendTraysJob(DriverContext context, DataUpdateTrayFiles dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    public override double MaxProgress
    {
      // For example, three items give 1, and no items with DeleteExisting true also gives 1.
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending trayFiles");
      List<DataUpdateTrayFile> dataFiles = _dataSet.Items;
      var converter = new DataUpdateTrayToDigiTrayFileConverter();
      // Cast lets the typed tray files fit the base-file list that SendAllFiles takes.
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.PredTrayFile);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
