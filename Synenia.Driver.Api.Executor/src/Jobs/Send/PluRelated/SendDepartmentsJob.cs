using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile.PluRelated;
using Synenia.Driver.Api.Models.DataUpdate.Departments;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send.PluRelated
{
  /// <summary>
  /// Replaces the departments on the device with the given set.
  /// </summary>
  internal class SendDepartmentsJob : BaseSendJob
  {
    private readonly DataUpdateDepartments _dataSet;

    public SendDepartmentsJob(DriverContext context, DataUpdateDepartments dataSet) : base(context)
    {
      _dataSet = dataSet;
    }

    /// <summary>
    /// Contributes one unit only if a delete is requested or departments are given; otherwise zero.
    /// </summary>
    public override double MaxProgress
    {
      get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending departments");
      List<DataUpdateDepartment> dataFiles = _dataSet.Items;
      var converter = new DataUpdateDepartmentToDigiFileConverter();
      var files = ConvertFiles(dataFiles, converter).Cast<YapDigiAbstractFile>().ToList();
      SendAllFiles(device, files, _dataSet.DeleteExisting, dataFiles, YapDeviceSupportedFileTypes.Department);
      Context.CurrentProgress += MaxProgress;
    }
  }
}
