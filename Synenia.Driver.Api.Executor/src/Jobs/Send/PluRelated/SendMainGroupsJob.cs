using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile.PluRelated;
using Synenia.Driver.Api.Models.DataUpdate.MainGroups;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send.PluRelated
{
  /// <summary>
  /// Replaces the main groups on the device with the given set.
  /// </summary>
  internal class SendMainGroupsJob : BaseSendJob
  {
    private readonly DataUpdateMainGroups _dataSet;

    public SendMainGroupsJob(DriverContext context, DataUpdateMainGroups dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    /// <summary>
    /// Contributes one unit only if a delete is requested or main groups are given; otherwise zero.
    /// </summary>
    public override double MaxProgress
    {
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending main groups");
      List<DataUpdateMainGroup> dataFiles = _dataSet.Items;
      var converter = new DataUpdateMainGroupToDigiFileConverter();
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.MainGroup);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
