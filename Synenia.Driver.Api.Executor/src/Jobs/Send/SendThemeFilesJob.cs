/*
 * Converts theme file records into device theme files and sends them through SendAllFiles together
 * with the source items and the DeleteExisting flag. The step is weighted 1 when it has anything
 * to do and 0 otherwise, and it adds the same weight to the context's progress after sending.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.ThemeFiles;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
  internal class SendThemeFilesJob : BaseSendJob
  {
    private readonly DataUpdateThemeFiles _dataSet;

    public SendThemeFilesJob(DriverContext context, DataUpdateThemeFiles dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    public override double MaxProgress
    {
      // Items empty and DeleteExisting false gives 0. Any item, or a requested delete, gives 1.
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending shop data");
      List<DataUpdateThemeFile> dataFiles = _dataSet.Items;
      var converter = new DataUpdateThemeFileToDigiThemeFileConverter();
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.DataThemeFile);
      // This adds the same value MaxProgress declared, so the total progress the context expects
      // matches what is reported.
      Context.CurrentProgress += MaxProgress;
    }
  }
}
