/*
 * Wraps a Label and a ProgressBar into one control that MainPresenter places on the device tab.
 * The label text and the bar's range and position are kept in fields. Setting any one of them
 * pushes all four to the inner controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Runtime.CompilerServices;
namespace Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel
{
    /// <summary>
    /// One labelled bar per device, with the label docked on top and the bar filling the rest. Its
    /// Maximum, Minimum and Value are passed on to the inner ProgressBar.
    /// </summary>
    public class YapProgressBarAndLabelUC : UserControl
    {
        private String m_LabelInfo = "";
        private Int32 m_Maximum = 100;
        private Int32 m_Minimum = 0;
        /// <summary>
        /// The defaults match ProgressBar's own. Until a setter runs, the designer values (bar at
        /// 25, label "UserInfo") stay visible.
        /// </summary>
        private Int32 m_Value = 0;
        private IContainer components = null;
        protected internal Label labelInfo;
        protected internal ProgressBar progressBarProcess;

        public YapProgressBarAndLabelUC()
        {
            InitializeComponent();
        }

        public String LabelInfo
        {
            get { return m_LabelInfo; }
            set
            {
                m_LabelInfo = value;
                // Every setter goes through forClear, which shows Maximum, Minimum and Value on the
                // visible bar and refreshes the label text.
                forClear();
            }
        }

        public Int32 Maximum
        {
            get { return m_Maximum; }
            set
            {
                m_Maximum = value;
                forClear();
            }
        }

        public Int32 Minimum
        {
            get { return m_Minimum; }
            set
            {
                m_Minimum = value;
                forClear();
            }
        }

        public Int32 Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                forClear();
            }
        }

        private void forClear()
        {
            progressBarProcess.Maximum = m_Maximum;
            progressBarProcess.Minimum = m_Minimum;
            // ProgressBar throws ArgumentOutOfRangeException when Value is outside
            // Minimum..Maximum. The field is stored before this push, so setting Value to 150 with
            // Maximum 100 throws now, and every later setter throws again until the range or value
            // is corrected.
            progressBarProcess.Value = m_Value;

            labelInfo.Text = m_LabelInfo;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.progressBarProcess = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Location = new System.Drawing.Point(1, 1);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(716, 18);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "UserInfo";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBarProcess
            // 
            this.progressBarProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarProcess.Location = new System.Drawing.Point(1, 19);
            this.progressBarProcess.Name = "progressBarProcess";
            this.progressBarProcess.Size = new System.Drawing.Size(716, 9);
            this.progressBarProcess.TabIndex = 1;
            this.progressBarProcess.Value = 25;
            // 
            // YapProgressBarAndLabelUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressBarProcess);
            this.Controls.Add(this.labelInfo);
            this.Name = "YapProgressBarAndLabelUC";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(718, 29);
            this.ResumeLayout(false);
        }
    }
}
