/*
 * Declares the main view that callers drive through set-only properties and void calls: they push
 * progress bars, user-info lines and a user message, clear them, switch between device and
 * user-info views, and listen to OnButtonCancel.
 */
using Synenia.Driver.YapDeviceDriver.Delegates;
using Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel;

namespace Synenia.Driver.YapDeviceDriver.GUI.View
{
    public interface IYapMainView
    {
        event YapActionEventHandler OnButtonCancel;

        /// <summary>
        /// This property is set-only, so a caller can hand in a progress bar but cannot read one
        /// back through this interface.
        /// </summary>
        YapProgressBarAndLabelUC ProgressBarAdd { set; }

        string UserInfoLineAdd { set; }


        void ProgressBarClear();

        /// <summary>
        /// This property is also set-only, so the current message cannot be read back through this
        /// interface.
        /// </summary>
        string UserMassage { set; }

        void ShowUserInfo();

        void ShowDevice();

        void UserInfoClear();

        void ButtonOKVisible();
    }
}
