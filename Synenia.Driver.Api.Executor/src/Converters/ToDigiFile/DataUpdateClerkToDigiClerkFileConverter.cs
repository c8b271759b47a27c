/*
 * Turns a clerk update into a device clerk record. The clerk number is always set. A deleted clerk
 * yields only the number and the delete flag. Otherwise empty fields are left unset.
 */
using Synenia.Driver.Api.Models.DataUpdate.Clerks;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateClerkToDigiClerkFileConverter : IFileConverter<DataUpdateClerk, YapDigiClerkFile>
    {
        public YapDigiClerkFile Convert(DataUpdateClerk source)
        {
            var target = new YapDigiClerkFile();
            target.ClerkNumber = source.Number;

            // A deletion record needs nothing but the number, so the remaining fields are skipped.
            if (source.IsDeleted)
            {
                target.FlagForDeleting = true;
                return target;
            }

            // A null or empty name or alphanumeric password leaves the target field at its default
            // rather than clearing it.
            if (!string.IsNullOrEmpty(source.Name))
                target.ClerkName = source.Name;
            
            if (!string.IsNullOrEmpty(source.AlphanumericPassword))
                target.ClerkAlphanumericPassword = source.AlphanumericPassword;

            var numericPassword = source.NumericPassword;
            // A numeric password of 0 leaves ClerkPassword at its default.
            if (numericPassword != 0)
                target.ClerkPassword = source.NumericPassword.GetValueOrDefault();

            target.ClerkProfile = source.ProfilNumber;

            return target;
        }
    }
}
