/*
 * Help dialog closed by keyboard or button: the key handler sends Enter to DoOK, whose
 * DialogResult OK ends a modal showing, and sends Esc or the close button to Close.
 */
using System;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 帮助：销售界面的快捷键
    /// </summary>
    public partial class frmHelp : BaseForm
    {
        public frmHelp()
        {
            InitializeComponent();
        }

        public override void DoOK()
        {
            DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmHelp_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is Enter and 27 is Escape; other keys do nothing.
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
