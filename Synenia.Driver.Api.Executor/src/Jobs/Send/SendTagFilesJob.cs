/*
 * Turns a set of tag information records into device files and hands them to the base job's
 * SendAllFiles along with the original items and the set's DeleteExisting flag. The job reports
 * one progress unit when there is anything to do and none otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.ELabel;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
  internal class SendTagFilesJob : BaseSendJob
  {
    private readonly DataUpdateTagInfoFiles _dataSet;

    public SendTagFilesJob(DriverContext context, DataUpdateTagInfoFiles dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    public override double MaxProgress
    {
      // Work exists if the device must be cleared or at least one item is present. For example,
      // DeleteExisting false with no items gives 0, and DeleteExisting true with no items still
      // gives 1.
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending tagFileInfo");
      List<DataUpdateTagInfoFile> dataFiles = _dataSet.Items;
      var converter = new DataUpdateTagInfoToDigiTagInfoFileConverter();
      // Cast gives SendAllFiles the common base file type it takes. An element not of that type
      // would throw InvalidCastException when ToList runs.
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.DataTagInfoFile);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
