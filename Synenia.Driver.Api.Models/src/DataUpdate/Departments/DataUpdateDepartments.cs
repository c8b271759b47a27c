using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Departments
{
    /// <summary>
    /// Defines departments
    /// </summary>
    public class DataUpdateDepartments : DataUpdateDataSet<DataUpdateDepartment>
    {

    }
}
