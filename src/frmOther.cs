/*
 * Lets the operator pick a function code by clicking a list row or by typing it and pressing
 * Enter. DoOK accepts only a code that matches a row's first column exactly. The accepted code is
 * left in the public txtKey, and the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 其它功能：点选功能或输入功能代码回车，选中的代码放在 txtKey 交给 SysFunction.SetOtherID
    /// </summary>
    public partial class frmOther : BaseForm
    {
        public frmOther()
        {
            InitializeComponent();
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtKey.Focus();
        }

        //只接受列表中的功能代码
        public override void DoOK()
        {
            // The trimmed input is compared to each row's code, so " 36 " matches "36" but "036"
            // does not.
            foreach (ListViewItem item in lvwOther.Items)
            {
                if (item.Text == txtKey.Text.Trim())
                {
                    // Writes back the trimmed form so the caller reads the code without spaces.
                    txtKey.Text = item.Text;
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            MessageBox.Show("没有该功能代码！", "提示");
            txtKey.Focus();
            txtKey.SelectAll();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lvwOther_Click(object sender, EventArgs e)
        {
            // A click that leaves no row selected is ignored.
            if (lvwOther.SelectedItems.Count == 0) return;
            txtKey.Text = lvwOther.SelectedItems[0].Text;
            this.DoOK();
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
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
