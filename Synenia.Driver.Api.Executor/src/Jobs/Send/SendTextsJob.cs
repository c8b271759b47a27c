/*
 * Converts text records into device text files with a text converter and sends the batch through
 * SendAllFiles, together with the original items and the DeleteExisting flag. The job counts as
 * one progress unit if it must delete or has items to send, and zero otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile.Traceabilities;
using Synenia.Driver.Api.Models.DataUpdate.Texts;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
  internal class SendTextsJob : BaseSendJob
  {
    private readonly DataUpdateTexts _dataSet;

    public SendTextsJob(DriverContext context, DataUpdateTexts dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    public override double MaxProgress
    {
      // The result is 1 when DeleteExisting is true, even with an empty list, or when Items holds
      // at least one entry. Otherwise it is 0.
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending texts");
      List<DataUpdateText> dataFiles = _dataSet.Items;
      var converter = new DataUpdateTextToDigiTextFileConverter();
      // Both the converted files and the untouched source list go to SendAllFiles.
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.DataTextFile);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
