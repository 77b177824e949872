/*
 * HideOpaqueLayer hides and disables the mask. While no layer exists, the field stays null and the
 * call does nothing.
 */
using System.Windows.Forms;

namespace Loading
{
    /// <summary>
    /// 半透明“请稍候”遮罩层
    /// </summary>
    public class OpaqueCommand
    {
        private Control m_OpaqueLayer = null;   //遮罩层，显示后才有

        /// <summary>
        /// 隐藏遮罩层
        /// </summary>
        public void HideOpaqueLayer()
        {
            if (m_OpaqueLayer != null)
            {
                m_OpaqueLayer.Visible = false;
                m_OpaqueLayer.Enabled = false;
            }
        }
    }
}
