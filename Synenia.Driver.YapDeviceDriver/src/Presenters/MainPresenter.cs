/*
 * Builds and owns one top-most WinForms window that hosts a YapMainView, and passes status text,
 * progress bars and tab switches on to that view. GetFormByName must run first. It disposes any
 * earlier window, creates a fresh view, subscribes to the view's cancel event and re-raises it as
 * OnButtonCancel. Most forwarding methods do nothing while no view exists, but AddProgressBar and
 * ClearProgressBar need one. SetProgressValue blocks the calling thread for the given number of
 * seconds and then disposes the window.
 */
using System;
using System.Threading;
using Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel;

using Synenia.Driver.ShellViewContracts;


using System.Windows.Forms;

namespace Presenters
{
    internal sealed class MainPresenter : IYapDeviceShellView
    {
        #region Var
        private Synenia.Driver.YapDeviceDriver.GUI.View.IYapMainView m_YapMainView;
        private Form m_MainForm;
        #endregion Var

        #region Constructor
        public MainPresenter()
        {
            m_YapMainView = null;
            m_MainForm = null;
        }
        #endregion Constructor

        #region Public methods
        public event Synenia.Driver.YapDeviceDriver.Delegates.YapActionEventHandler OnButtonCancel;

        public void AddProgressBar(Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC e)
        {
            m_YapMainView.ProgressBarAdd = e;
        }

        public void UserInfoClear()
        {
            if (m_YapMainView != null)
                m_YapMainView.UserInfoClear();
        }

        public void ButtonOKVisible()
        {
            if (m_YapMainView != null)
                m_YapMainView.ButtonOKVisible();
        }

        public void AddUserInfoLine(String Info)
        {
            if (m_YapMainView != null)
                m_YapMainView.UserInfoLineAdd = Info;
        }

        public void SetUserMessage(String Info)
        {
            if (m_YapMainView != null)
                m_YapMainView.UserMassage = Info;
        }

        public void SetProgressValue(Int32 Sec)
        {
            if (m_MainForm != null)
            {
                // The loop sleeps Sec*1000/50 + 1 times for 50 ms each. For Sec = 2 that is 41
                // sleeps, about 2.05 s. For Sec = 0 it is one 50 ms sleep. For a negative Sec
                // there is no sleep, and the window closes at once.
                for (Int32 i = 0; i <= (Sec * 1000 / 50); i++)
                {
                    Thread.Sleep(50);
                }

                m_MainForm.Dispose();
                // Clearing the field means a second call skips both the wait and the dispose.
                m_MainForm = null;
            }
        }
        #endregion Public methods

        #region Private methods
        public Form GetFormByName(String title)
        {
            if (m_MainForm != null)
            {
                // Only one window is kept at a time, so an earlier window is disposed before a new
                // view and form are built.
                m_MainForm.Dispose();
                m_MainForm = null;
            }

            m_YapMainView = new Synenia.Driver.YapDeviceDriver.GUI.View.YapMainView();
            m_YapMainView.OnButtonCancel += new Synenia.Driver.YapDeviceDriver.Delegates.YapActionEventHandler(forOnButtonCancel);
            m_YapMainView.ProgressBarClear();
            m_MainForm = new Form();
            // The cast needs the view to be a UserControl. AutoSize then fits the form to the
            // view's designed size.
            m_MainForm.Controls.Add((UserControl)m_YapMainView);

            m_MainForm.AutoSize = true;
            m_MainForm.StartPosition = FormStartPosition.CenterScreen;
            m_MainForm.Text = title;
            m_MainForm.TopMost = true;
            return m_MainForm;
        }

        private void forOnButtonCancel()
        {
            // With no subscriber, a cancel click from the view is ignored.
            if (OnButtonCancel != null)
            {
                OnButtonCancel();
            }
        }

        public void ClearProgressBar()
        {
            m_YapMainView.ProgressBarClear();
        }

        public void ShowDevice()
        {
            if (m_YapMainView != null)
                m_YapMainView.ShowDevice();
        }

        public void ShowUserInfo()
        {
            if (m_YapMainView != null)
                m_YapMainView.ShowUserInfo();
        }
        #endregion Private methods
    }
}
