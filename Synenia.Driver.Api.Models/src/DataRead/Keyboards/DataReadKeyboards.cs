using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Keyboards
{
    /// <summary>
    /// Key setting
    /// </summary>
    public class DataReadKeyboards : DataReadDataSet
    {

    }
}
