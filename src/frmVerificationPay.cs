/*
 * Submits a rental registration for this terminal in two remote steps. SaveSysLeasePay inserts a
 * B_POSTerminalPay row and returns its new ID. SendSysLeasePay then writes the chosen day count to
 * that row, marks it sent and checks whether B_POSTerminal already holds a valid registration for
 * this terminal. DialogResult is set to OK only when that check finds a row; in every other case a
 * message appears and the dialog stays open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 软件租用注册申请
    /// </summary>
    public partial class frmVerificationPay : BaseForm
    {
        public frmVerificationPay()
        {
            InitializeComponent();
        }

        private void frmVerificationPay_Load(object sender, EventArgs e)
        {
            txtPosID.Text = SysVar.iClientPosID.ToString();
            // Selecting the first item ("30") means cmbDays.Text always holds a number when DoOK
            // reads it.
            cmbDays.SelectedIndex = 0;
        }

        /// <summary>
        /// 在总部保存租用单，返回租用单ID，失败返回0
        /// </summary>
        /// <param name="sBillNo">单号</param>
        /// <param name="iPayType">租用方式</param>
        /// <param name="iAmount">金额</param>
        public int SaveSysLeasePay(string sBillNo, int iPayType, int iAmount)
        {
            // The new KInterID is max+1, so an empty table gives 1. The row starts with FDays 0
            // and FSendFlag 0; SendSysLeasePay sets both later.
            string strSQL = @"Declare @KInterID int
                Select @KInterID = isnull(max(KInterID),0)+1 from B_POSTerminalPay
                Insert into B_POSTerminalPay(KInterID,FBillNo,FClientID,FStockID,FUserID,FPayType,FAmount,FDate,FDays,FSendFlag)
                values(@KInterID,'{0}',{1},{2},{3},{4},{5},Getdate(),0,0)
                Select @KInterID as KInterID";
            // Single quotes in the bill number are doubled because it sits inside a quoted SQL
            // literal.
            strSQL = string.Format(strSQL, sBillNo.Replace("'", "''"), SysVar.iClientPosID, SysVar.iStockID, SysVar.iUserID, iPayType, iAmount);
            DataTable dt = RmoWebService.GetPosDataTableBySql(strSQL);
            // Returning 0 signals failure, since the IDs this insert generates start at 1.
            if (dt == null || dt.Rows.Count == 0)
                return 0;
            return CommFunc.ConvertDBNullToInt32(dt.Rows[0]["KInterID"]);
        }

        /// <summary>
        /// 发送租用单(租用天数)到总部，总部已授权本机台返回true
        /// </summary>
        public bool SendSysLeasePay(int KInterID, int mDays)
        {
            // {0} is the pay row ID, {1} the day count and {2} the terminal. This check matches on
            // FClientID only, whereas frmVerification also accepts a match on FStockID.
            string strSQL = @"Update B_POSTerminalPay set FDays = {1},FSendFlag = 1 where KInterID = {0}
                Select FClientID from B_POSTerminal where pwdcompare(CONVERT(varchar(10),DATEADD(DAY,FItemID,FEndTime),112), FUserPW)=1 and FClientID = {2} and FEndTime >= CONVERT(varchar(10),Getdate(),112)";
            strSQL = string.Format(strSQL, KInterID, mDays, SysVar.iClientPosID);
            DataTable dt = RmoWebService.GetPosDataTableBySql(strSQL);
            // Both an unreachable server and an empty result return false, so the caller cannot
            // tell them apart.
            if (dt == null)
                return false;
            return dt.Rows.Count > 0;
        }

        //提交注册申请
        public override void DoOK()
        {
            int mDays = CommFunc.ConvertDBNullToInt32(cmbDays.Text);
            RmoWebService.GetRmoState(true);
            SysFunction sysF = new SysFunction();
            string sPBillNo = sysF.GetBillNo("POSDH", "Pr_PosK", "PBillNo");
            // The amount is saved as 0; the day count goes to the row only in the second step.
            int K = SaveSysLeasePay(sPBillNo, 7, 0);
            if (K == 0)
            {
                MessageBox.Show("注册失败，可能无法连接网络！");
                return;
            }
            if (!SendSysLeasePay(K, mDays))
            {
                // The bill number is shown so the saved application can be identified later.
                MessageBox.Show("注册申请已提交[" + sPBillNo + "]，总部尚未授权本机台！");
                return;
            }
            MessageBox.Show("注册成功！");
            // Setting DialogResult closes the modal form, and frmVerification then queries the
            // registration state again.
            DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
