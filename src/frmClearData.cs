/*
 * Wipes this terminal's business records by sending one SQL text to the local database. It deletes
 * every row from the sales, payment, shift, pending-order, stored-value, promotion-temp and log
 * tables, then blanks the shift fields in Parameter_Pos. The OK button, also triggered by Enter,
 * runs DoOK, and the dialog closes with OK only when the execute call returns an empty string.
 * Cancel closes the dialog without touching any data.
 */
using System;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 清理数据：重新连接数据库后清除本机的营业数据（销售单、班次、挂单、日志）
    /// </summary>
    public partial class frmClearData : BaseForm
    {
        public frmClearData()
        {
            InitializeComponent();
        }

        public override void DoOK()
        {
            // The statements are separated by line breaks and sent together as one text. The final
            // update sets ClassUser to '' and PosClassInterID and InBoxMoney to 0; no other table
            // is touched.
            string strSQL = "Delete From Pr_PosK\r\n" +
                            "Delete From Pr_PosMx\r\n" +
                            "Delete From Pr_PosPay\r\n" +
                            "Delete From Pr_PosTakeOut\r\n" +
                            "Delete From Pr_PosClass\r\n" +
                            "Delete From Temp_Pr_PosK\r\n" +
                            "Delete From Temp_Pr_PosMx\r\n" +
                            "Delete From VIP_SpareJe\r\n" +
                            "Delete From t_FL_LargessMade\r\n" +
                            "Delete From t_FL_LargessSets\r\n" +
                            "Delete From t_FL_LargessSome\r\n" +
                            "Delete From t_UserLog\r\n" +
                            "Delete From t_WebServiceLog\r\n" +
                            "Update Parameter_Pos set ClassUser = '',PosClassInterID = 0,InBoxMoney = 0";
            string sResult = DataHelperLocal.ExecuteSQL(strSQL);
            // An empty return string counts as success. Any other text is shown to the user and
            // the form stays open, so the user can retry or cancel.
            if (sResult == "")
            {
                MessageBox.Show("数据清理完成！", "提示");
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("清理数据出错：" + sResult, "提示");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
