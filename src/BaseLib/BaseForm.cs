using System;
using System.Windows.Forms;

namespace BaseLib
{
    /// <summary>
    /// 所有窗体的基类：窗体显示后调用 FormShowed，确定操作 DoOK（回车、屏幕键盘的确定键），功能块按钮点击 ItemClick
    /// </summary>
    public class BaseForm : Form
    {
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            FormShowed(this, e);
        }

        /// <summary>
        /// 窗体第一次显示后执行
        /// </summary>
        protected virtual void FormShowed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 确定
        /// </summary>
        public virtual void DoOK()
        {
        }

        /// <summary>
        /// 窗体上的 ksPageGroup 按钮点击：sID 为该行编号，iFlag 为该组的 Flag
        /// </summary>
        public virtual void ItemClick(string sID, int iFlag)
        {
        }
    }
}
