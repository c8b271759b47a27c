/*
 * Shows a centred 300x80 window whose single label fills the client area; the constructor sets the
 * text, and the write-only Tresc property can replace it later.
 */
using System;
using System.Windows.Forms;

namespace PePTerminalNet
{
    /// <summary>
    /// Okno oczekiwania pokazywane przez OknoOczekiwania: sama treść komunikatu, bez ramki.
    /// </summary>
    public class FormWait : Form
    {
        private Label lblTresc;

        public FormWait(string tresc)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the Tresc setter writes to lblTresc,
            // which stays null until then.
            Tresc = tresc;
        }

        /// <summary>
        /// Treść komunikatu wyświetlana w oknie
        /// </summary>
        public string Tresc { set => lblTresc.Text = value; }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblTresc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblTresc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTresc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTresc.Name = "lblTresc";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.Controls.Add(this.lblTresc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "FormWait";
            this.Text = "FormWait";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
