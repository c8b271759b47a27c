/*
 * A user control with a picture on the left, two tabs and a bottom panel holding a close button.
 * The info tab has a bold message box docked above a read-only scrolling log. The device tab
 * collects the progress-bar controls that callers add. Callers push text through the write-only
 * properties and switch tabs with ShowDevice and ShowUserInfo. A click on the close button raises
 * OnButtonCancel, which MainPresenter re-raises to its own listeners.
 */
using System.ComponentModel;
using System.Windows.Forms;

using System;
using System.Runtime.CompilerServices;
namespace Synenia.Driver.YapDeviceDriver.GUI.View
{
    public class YapMainView : UserControl, IYapMainView
    {
        private IContainer components = null;
        private Panel panelBottom;
        private Button buttonClose;
        private PictureBox pictureBoxAnimation;
        private TabControl tabControlMain;
        protected internal TabPage tabPageUserInfo;
        private TextBox textBoxUserInfo;
        private TextBox textBoxUserMessage;
        protected internal TabPage tabPageDevice;

        //Constructor
        public YapMainView()
        {
            InitializeComponent();
            // This is subscribed after InitializeComponent, because buttonClose is only created
            // there.
            buttonClose.Click += new EventHandler(forClose);
        }
        //Events
        public event Delegates.YapActionEventHandler OnButtonCancel;

        /// <summary>
        /// Pozwala na dodawanie na ekran programu informacji o pracy urządzenia.
        /// Ustawienie tej właściwości powoduje dodanie do odpowiedniej karty.
        /// </summary>
        public UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC ProgressBarAdd
        {
            set
            {
                // The name comes from the current child count. With two controls already on the
                // tab, the new one is named "UC3".
                value.Name = "UC" + (tabPageDevice.Controls.Count + 1).ToString();
                this.tabPageDevice.Controls.Add(value);
            }
        }

        /// <summary>
        /// Pole służy do prezentowania informcji dla użytkownika w formie dopisywania
        /// kolejnych informacji.
        /// </summary>
        public String UserInfoLineAdd
        {
            set
            {
                // Each value is appended with a newline, so the log only grows until UserInfoClear
                // empties it.
                textBoxUserInfo.Text += value + Environment.NewLine;
            }
        }

        /// <summary>
        /// Służy do prezentacji informacji bieżących operacji, czytelniejsza.
        /// </summary>
        public String UserMassage
        {
            set
            {
                textBoxUserMessage.Text = value;
            }
        }

        public void ProgressBarClear()
        {
            // The loop walks backwards because disposing a control removes it from its parent's
            // Controls collection. A forward index would skip every other control.
            for (int i = tabPageDevice.Controls.Count - 1; i >= 0; i--)
            {
                tabPageDevice.Controls[i].Dispose();
            }
        }

        public void ShowDevice()
        {
            tabControlMain.SelectedTab = tabPageDevice;
        }

        public void ShowUserInfo()
        {
            tabControlMain.SelectedTab = tabPageUserInfo;
        }


        public void UserInfoClear()
        {
            textBoxUserInfo.Clear();
        }

        public void ButtonOKVisible()
        {
            buttonClose.Visible = true;
        }

        #region Private methods
        private void forClose(object sender, EventArgs e)
        {
            // With no subscriber, a click does nothing.
            if (OnButtonCancel != null)
            {
                OnButtonCancel();
            }
        }
        #endregion

        #region Designer code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill controls (tabControlMain, textBoxUserInfo) are added before their Top, Left and
        /// Bottom siblings. WinForms docks them last, so they take only the space the others leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.pictureBoxAnimation = new System.Windows.Forms.PictureBox();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageUserInfo = new System.Windows.Forms.TabPage();
            this.textBoxUserInfo = new System.Windows.Forms.TextBox();
            this.textBoxUserMessage = new System.Windows.Forms.TextBox();
            this.tabPageDevice = new System.Windows.Forms.TabPage();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnimation)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageUserInfo.SuspendLayout();
            this.SuspendLayout();
            //
            // panelBottom
            //
            this.panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBottom.Controls.Add(this.buttonClose);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 502);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(778, 43);
            this.panelBottom.TabIndex = 1;
            //
            // buttonClose
            //
            this.buttonClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonClose.Enabled = false;
            this.buttonClose.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.buttonClose.Image = global::Synenia.Driver.YapDeviceDriver.Properties.Resources.ButtonCancelAltImage();
            this.buttonClose.Location = new System.Drawing.Point(694, 0);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(82, 41);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Anuluj";
            this.buttonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonClose.UseVisualStyleBackColor = true;
            //
            // pictureBoxAnimation
            //
            this.pictureBoxAnimation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxAnimation.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxAnimation.Image = global::Synenia.Driver.YapDeviceDriver.Properties.Resources.TestImage();
            this.pictureBoxAnimation.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxAnimation.Name = "pictureBoxAnimation";
            this.pictureBoxAnimation.Size = new System.Drawing.Size(198, 502);
            this.pictureBoxAnimation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxAnimation.TabIndex = 4;
            this.pictureBoxAnimation.TabStop = false;
            this.pictureBoxAnimation.WaitOnLoad = true;
            //
            // tabControlMain
            //
            this.tabControlMain.Controls.Add(this.tabPageUserInfo);
            this.tabControlMain.Controls.Add(this.tabPageDevice);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(198, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(580, 502);
            this.tabControlMain.TabIndex = 5;
            //
            // tabPageUserInfo
            //
            this.tabPageUserInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageUserInfo.Controls.Add(this.textBoxUserInfo);
            this.tabPageUserInfo.Controls.Add(this.textBoxUserMessage);
            this.tabPageUserInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageUserInfo.Name = "tabPageUserInfo";
            this.tabPageUserInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUserInfo.Size = new System.Drawing.Size(572, 476);
            this.tabPageUserInfo.TabIndex = 0;
            this.tabPageUserInfo.Text = "Info";
            this.tabPageUserInfo.UseVisualStyleBackColor = true;
            //
            // textBoxUserInfo
            //
            this.textBoxUserInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxUserInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxUserInfo.Location = new System.Drawing.Point(3, 41);
            this.textBoxUserInfo.Multiline = true;
            this.textBoxUserInfo.Name = "textBoxUserInfo";
            this.textBoxUserInfo.ReadOnly = true;
            this.textBoxUserInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxUserInfo.Size = new System.Drawing.Size(564, 430);
            this.textBoxUserInfo.TabIndex = 5;
            //
            // textBoxUserMessage
            //
            this.textBoxUserMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxUserMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxUserMessage.Location = new System.Drawing.Point(3, 3);
            this.textBoxUserMessage.Multiline = true;
            this.textBoxUserMessage.Name = "textBoxUserMessage";
            this.textBoxUserMessage.ReadOnly = true;
            this.textBoxUserMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxUserMessage.Size = new System.Drawing.Size(564, 38);
            this.textBoxUserMessage.TabIndex = 4;
            this.textBoxUserMessage.Text = "1234\r\n5555";
            this.textBoxUserMessage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // tabPageDevice
            //
            this.tabPageDevice.AutoScroll = true;
            this.tabPageDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageDevice.Location = new System.Drawing.Point(4, 22);
            this.tabPageDevice.Name = "tabPageDevice";
            this.tabPageDevice.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDevice.Size = new System.Drawing.Size(572, 476);
            this.tabPageDevice.TabIndex = 1;
            this.tabPageDevice.Text = "Urządzenia";
            this.tabPageDevice.UseVisualStyleBackColor = true;
            //
            // YapMainView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.pictureBoxAnimation);
            this.Controls.Add(this.panelBottom);
            this.Name = "YapMainView";
            this.Size = new System.Drawing.Size(778, 545);
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnimation)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageUserInfo.ResumeLayout(false);
            this.tabPageUserInfo.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
