/*
 * Request marker for reading text settings; it adds nothing to DataReadDataSet.
 */
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Texts
{
    public class DataReadTexts : DataReadDataSet
    {
    }
}
