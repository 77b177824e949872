/*
 * Button that paints all of itself without calling base painting. It draws the background colour,
 * stretches any background image over the client area and adds a raised 3D border. ButtonText is
 * centred and word-wrapped, and a non-empty Text is drawn in 9-point type at the top-left corner.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ControlLib
{
    /// <summary>
    /// 触摸按钮：ButtonText 居中画出，Text 不为空时作为小字标在左上角（如快捷键）
    /// </summary>
    public class KsButton : Button
    {
        private string m_ButtonText = "";

        /// <summary>
        /// 按钮上显示的文字
        /// </summary>
        public string ButtonText
        {
            get { return m_ButtonText; }
            set
            {
                m_ButtonText = value ?? "";
                // Repaints at once, since only OnPaint draws this text.
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = this.ClientRectangle;
            // A disabled button drops its own colours for the system control colour and grey text.
            Color back = this.Enabled ? this.BackColor : SystemColors.Control;
            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, rect);
            }
            if (this.BackgroundImage != null)
            {
                g.DrawImage(this.BackgroundImage, rect);
            }
            ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Raised);
            Color fore = this.Enabled ? this.ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(g, m_ButtonText, this.Font, rect, fore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            if (this.Text != "")
            {
                using (Font small = new Font(this.Font.FontFamily, 9F))
                {
                    TextRenderer.DrawText(g, this.Text, small, new Point(3, 3), fore);
                }
            }
        }
    }
}
