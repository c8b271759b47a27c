/*
 * Declares a Windows Forms shell for device work: it holds progress bars and their values, shows a
 * device view or a user-info view, collects user-info lines and a message, and raises
 * OnButtonCancel through a YapActionEventHandler.
 */
using System.Windows.Forms;
using Synenia.Driver.YapDeviceDriver.Delegates;
using Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel;

namespace Synenia.Driver.ShellViewContracts {
	internal interface IYapDeviceShellView {
		event YapActionEventHandler OnButtonCancel;
		void AddProgressBar(YapProgressBarAndLabelUC progressBar);
		void SetProgressValue(int value);
		/// <summary>
		/// Returns a Form found by its string name; the interface leaves the result for an unknown
		/// name to each implementation.
		/// </summary>
		Form GetFormByName(string name);
		void ClearProgressBar();
		void ShowDevice();
		void ShowUserInfo();
		void AddUserInfoLine(string line);
		void UserInfoClear();
		void ButtonOKVisible();
		void SetUserMessage(string message);
	}
}
