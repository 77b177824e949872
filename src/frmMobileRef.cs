/*
 * Asks for a refund amount for one sale line, showing the line amount and the remaining refundable
 * balance. The box starts filled with the full line amount. DoOK closes with OK only when the
 * entry parses as a positive decimal no larger than that balance, and the accepted text stays in
 * the public txtSendKey for the caller to read.
 */
using System;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 移动支付单品退款：显示商品、本行金额与可退余额，输入退款金额（不能超过可退余额）
    /// </summary>
    public partial class frmMobileRef : BaseForm
    {
        decimal mRemainingRefundAmount = 0;

        public frmMobileRef(decimal amount, decimal remainingRefundAmount, string caption)
        {
            InitializeComponent();
            mRemainingRefundAmount = remainingRefundAmount;
            lblCaption.Text = caption;
            lblAmount.Text = "本行金额：" + amount.ToString("0.00");
            lblRemaining.Text = "可退余额：" + remainingRefundAmount.ToString("0.00");
            txtSendKey.Text = amount.ToString("0.00");
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtSendKey.Focus();
            // Selecting the prefilled amount lets typing replace it rather than append to it.
            txtSendKey.SelectAll();
        }

        //确认退款金额
        public override void DoOK()
        {
            decimal dAmount;
            // Non-numeric text, zero and negative amounts are all rejected here.
            if (!decimal.TryParse(txtSendKey.Text.Trim(), out dAmount) || dAmount <= 0)
            {
                MessageBox.Show("请输入正确的退款金额！", "提示");
                txtSendKey.Focus();
                return;
            }
            // The balance itself is allowed: with 50.00 remaining, 50.00 passes and 50.01 is
            // refused.
            if (dAmount > mRemainingRefundAmount)
            {
                MessageBox.Show("退款金额不能大于可退余额" + mRemainingRefundAmount.ToString("0.00") + "！", "提示");
                txtSendKey.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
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
