/*
 * Maps a password data update onto a YapDigiPasswordFile record. The password code is always
 * copied. A deleted source yields a record that carries only that code and the delete flag. Any
 * other source has its sixteen password fields copied across one by one, with no checks or
 * changes.
 */
using Synenia.Driver.Api.Models.DataUpdate.Passwords;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdatePasswordToDigiFileConverter : IFileConverter<DataUpdatePassword, YapDigiPasswordFile>
    {
        public YapDigiPasswordFile Convert(DataUpdatePassword source)
        {
            var target = new YapDigiPasswordFile();

            // The code is set before the delete check, so a delete record still names the password
            // entry it removes.
            target.PasswordCode = source.Number;

            // The early return leaves every password field at its default value.
            if (source.IsDeleted)
            {
                target.FlagForDeleting = true;
                return target;
            }

            target.XModePassword = source.XModePassword;
            target.ZModePassword = source.ZModePassword;
            target.PModePassword = source.PModePassword;
            target.SModePassword = source.SModePassword;
            target.UModePassword = source.UModePassword;
            target.RModePassword = source.RModePassword;
            target.DModePassword = source.DModePassword;
            target.MModePassword = source.MModePassword;
            target.SchedulePassword = source.SchedulePassword;
            target.RModeFunctionPassword = source.RModeFunctionPassword;
            target.SModeFunctionPassword = source.SModeFunctionPassword;
            target.AdvancePassword = source.AdvancePassword;
            target.LockPassword = source.LockPassword;
            target.ExtraExitPassword = source.ExtraExitPassword;
            target.MainMenuPassword = source.MainMenuPassword;
            target.TurnOffPassword = source.TurnOffPassword;

            return target;
        }
    }
}
