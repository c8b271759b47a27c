/*
 * A ProgressBar subclass that draws itself: a horizontal green gradient in proportion to
 * Value/Maximum, a centred caption and a red frame. The UserPaint style turns off native drawing,
 * so the Paint handler attached in the constructor draws everything. The caption is LabelInfo,
 * followed by Value+1 when Value is not zero. When that gives empty text, the control's Name is
 * shown instead.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Runtime.CompilerServices;
namespace Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarInfo
{
    /// <summary>
    /// Kontrolka służy do prezentacji jakiejś operacji a opis w polu Label
    /// informuje o tym co aktualnie wykonuje.
    /// Jes to stara wersja, która mogła zawierać potrzebne mi informacje.
    /// Nie używać!
    /// </summary>
    public class YapProgresBarLabelUC_OLD : ProgressBar, IYapProgresBarLabelUC
    {
        #region Var
        private String m_LabelInfo = "";
        #endregion

        #region Constructor
        public YapProgresBarLabelUC_OLD() : base()
        {
            // UserPaint lets the control draw itself, and the other two flags double-buffer that
            // drawing to cut flicker. UpdateStyles applies them to the existing control.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true); //Double buffer.
            this.UpdateStyles();
            this.Paint += new PaintEventHandler(OnLabelPaint); //Flash Paint
        }
        #endregion

        #region Public properties

        public String LabelInfo
        {
            get { return m_LabelInfo; }
            set { m_LabelInfo = value; }
        }

        #endregion

        #region Public events
        /// <summary>
        /// Proces odpowiedzialny za "rysowanie" kontrolki.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnLabelPaint(Object sender, PaintEventArgs e)
        {
            try
            {
                // This Graphics is used only to measure the caption. All drawing goes to
                // e.Graphics.
                using (Graphics g = this.CreateGraphics())
                {
                    String msg = "";
                    if (this.Value == 0)
                    {
                        msg = m_LabelInfo;
                    }
                    else
                    {
                        // With LabelInfo "Step" and Value 3, the caption is "Step 4". With Value 0
                        // it is just "Step".
                        msg = m_LabelInfo + String.Format(" {0}", this.Value + 1);
                    }
                    if (msg == "")
                    {
                        msg = this.Name;
                    }
                    LinearGradientBrush lgb = new LinearGradientBrush(e.ClipRectangle, Color.GreenYellow, Color.Green, LinearGradientMode.Horizontal);

                    // The fill width is the clip width times Value, divided by Maximum using
                    // integer division. Width 200, Value 30 and Maximum 100 give 60 pixels.
                    e.Graphics.FillRectangle(lgb, e.ClipRectangle.X, e.ClipRectangle.Y,
                                                (e.ClipRectangle.Width * this.Value) / this.Maximum, e.ClipRectangle.Height);

                    // The text is centred by taking half the measured text size away from half the
                    // control size.
                    e.Graphics.DrawString(msg, SystemFonts.DefaultFont, Brushes.Black,
                                          new PointF(this.Width / 2 - (g.MeasureString(msg, SystemFonts.DefaultFont).Width / 2.0F),
                                                     this.Height / 2 - (g.MeasureString(msg, SystemFonts.DefaultFont).Height / 2.0F)));
                    e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.Red), 2), 0, 0, e.ClipRectangle.Width, e.ClipRectangle.Height);
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries the control name and
                // the original message.
                throw new Exception("Błąd onPanit na kontrolce: " + this.Name + ": " + ex.Message);
            }
        }
        #endregion
    }
}
