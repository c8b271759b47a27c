/*
 * A concrete, non-generic data set of password items that adds nothing to its generic base.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Passwords
{
    public class DataUpdatePasswords : DataUpdateDataSet<DataUpdatePassword>
    {
    }
}
