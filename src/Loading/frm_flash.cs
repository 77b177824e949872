/*
 * Splash form: the title shows SysVar.sVersion, and the default wait message stays only when
 * message is "".
 */
using System;
using System.Windows.Forms;

namespace Loading
{
    /// <summary>
    /// 启动画面
    /// </summary>
    public partial class frm_flash : Form
    {
        public frm_flash(string message)
        {
            InitializeComponent();
            lblTitle.Text = POS.SysVar.sVersion;
            if (message != "")
                lblMessage.Text = message;
        }
    }
}
