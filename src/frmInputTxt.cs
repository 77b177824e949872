using System;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 数值输入（数量、单价、金额、折扣），提示文字由调用者写入 lbFlag
    /// </summary>
    public partial class frmInputTxt : BaseForm
    {
        public frmInputTxt()
        {
            InitializeComponent();
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtSendKey.Focus();
            txtSendKey.SelectAll();
        }

        //调用者用 CommFunc.ConvertDBNullToDecimal 取值，不是数值的输入不能确定
        public override void DoOK()
        {
            decimal dValue;
            // No message box here: not every caller disposes this form, and under Mono a message
            // box stays owned by the form that was active, so collecting the two together fails.
            // The text is selected for the cashier to type again.
            if (!decimal.TryParse(txtSendKey.Text.Trim(), out dValue))
            {
                txtSendKey.Focus();
                txtSendKey.SelectAll();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtSendKey_KeyDown(object sender, KeyEventArgs e)
        {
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
