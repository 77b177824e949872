/*
 * Single-line input dialog whose text the caller reads from txtSendKey: focus moves there once
 * shown, Enter in the box calls DoOK to return OK unchecked, and Esc or the cancel button closes
 * without OK.
 */
using System;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 单行输入（密码、原始单号），提示文字由调用者写入 lbFlag
    /// </summary>
    public partial class frmInputKey : BaseForm
    {
        public frmInputKey()
        {
            InitializeComponent();
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtSendKey.Focus();
        }

        public override void DoOK()
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtSendKey_KeyDown(object sender, KeyEventArgs e)
        {
            // 13 is Enter and 27 is Escape; other keys fall through to the text box.
            switch (e.KeyValue)
            {
                case 13:
                    this.DoOK();
                    break;
                case 27:
                    this.Close();
                    break;
            }
        }
    }
}
