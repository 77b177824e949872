/*
 * Shows this terminal's ID, store and machine code. It then asks headquarters whether a current
 * registration exists for this terminal or its store. The Register button opens frmVerificationPay
 * modally and queries again afterwards, so the status label shows the outcome of the application.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 软件注册
    /// </summary>
    public partial class frmVerification : BaseForm
    {
        public frmVerification()
        {
            InitializeComponent();
        }

        private void frmVerification_Load(object sender, EventArgs e)
        {
            txtPosID.Text = SysVar.iClientPosID.ToString();
            txtStock.Text = SysVar.iStockID.ToString() + " " + SysVar.storeName;
            try
            {
                GetHardwareInfo hardInfo = new GetHardwareInfo();
                string strHardDisk = hardInfo.GetDiskSerialNumber();
                // The CPU ID is used only when the disk serial is empty. Any exception puts its
                // message in the machine-code box, and the registration query still runs
                // afterwards.
                if (strHardDisk == "")
                    strHardDisk = hardInfo.GetCpuID();
                txtMachineCode.Text = strHardDisk;
            }
            catch (Exception ex)
            {
                txtMachineCode.Text = ex.Message;
            }
            GetRegisterState();
        }

        /// <summary>
        /// 向总部查询本机台的注册状态
        /// </summary>
        private void GetRegisterState()
        {
            RmoWebService.GetRmoState(true);
            // A row counts only if pwdcompare matches FUserPW against FEndTime shifted by FItemID
            // days (yyyymmdd, style 112), and only if FEndTime is today or later. Rows are sorted
            // by latest expiry first, so row 0 holds the furthest end date. FDiffDate is the
            // number of days from now to FEndTime.
            string strSQL = "Select FClientID,FEndTime,DATEDIFF(day,Getdate(),FEndTime) AS FDiffDate from B_POSTerminal where pwdcompare(CONVERT(varchar(10),DATEADD(DAY,FItemID,FEndTime),112), FUserPW)=1 and (FClientID = {0} or FStockID = {1}) and FEndTime >= CONVERT(varchar(10),Getdate(),112) order by FEndTime desc";
            strSQL = string.Format(strSQL, SysVar.iClientPosID, SysVar.iStockID);
            DataTable dtTerminal = RmoWebService.GetPosDataTableBySql(strSQL);
            // A null result means the server could not be reached. An empty table means there is
            // no valid registration.
            if (dtTerminal == null)
            {
                lblState.Text = "无法连接远程服务器，不能获取注册信息！";
                return;
            }
            if (dtTerminal.Rows.Count == 0)
            {
                lblState.Text = "未注册";
                return;
            }
            DataRow dr = dtTerminal.Rows[0];
            lblState.Text = "已注册，有效期至" + CommFunc.ConvertDBNullToDateTime(dr["FEndTime"]).ToString("yyyy-MM-dd")
                + "（剩余" + CommFunc.ConvertDBNullToInt32(dr["FDiffDate"]).ToString() + "天）";
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            frmVerificationPay f2 = new frmVerificationPay();
            // ShowDialog blocks until the payment form closes. The form is disposed before the
            // state is refreshed.
            f2.ShowDialog();
            f2.Dispose();
            GetRegisterState();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
