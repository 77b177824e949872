/*
 * Panel drawn with double buffering and with all painting done in WM_PAINT, so redrawing doesn't
 * flicker.
 */
using System.Windows.Forms;

namespace ControlLib
{
    /// <summary>
    /// 双缓冲面板，重绘不闪烁
    /// </summary>
    public class PanelEnhanced : Panel
    {
        public PanelEnhanced()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();
        }
    }
}
