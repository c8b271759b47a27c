using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Containers;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
  /// <summary>
  /// Replaces the containers on the device with the given set.
  /// </summary>
  internal class SendContainersJob : BaseSendJob
  {
    private readonly DataUpdateContainers _dataSet;

    public SendContainersJob(DriverContext context, DataUpdateContainers dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    /// <summary>
    /// Contributes one unit only if a delete is requested or containers are given; otherwise zero.
    /// </summary>
    public override double MaxProgress
    {
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending containers");
      List<DataUpdateContainer> dataFiles = _dataSet.Items;
      var converter = new DataUpdateContainerToDigiFileConverter();
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.ContainerTable);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
