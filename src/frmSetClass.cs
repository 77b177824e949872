/*
 * Shows one POS shift's report and closes the shift. BindData loads the shift, its cashier, its
 * bill totals and one row per payment type into dtClass, then fills the fields and grid and
 * decides whether closing is allowed. DoOK and btnPrint both read that shared dtClass, so BindData
 * must run first. DoOK checks the counted cash, marks the shift closed, uploads the shift row,
 * rebinds, prints and ends the dialog with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 交班（班次报表：按付款方式汇总本班零售单，实点现金，交班并打印）
    /// </summary>
    public partial class frmSetClass : BaseForm
    {
        private int mClassID = 0;
        private bool bOffWork = false;
        private DataTable dtClass;

        public frmSetClass()
        {
            InitializeComponent();
            gridPay.AutoGenerateColumns = false;
        }

        /// <summary>
        /// 读取班次报表：班次、收银员、单据数、销售金额，按付款方式汇总的金额
        /// </summary>
        public void BindData(string classId)
        {
            mClassID = CommFunc.ConvertDBNullToInt32(classId);
            SqlParameterList sqlParams = new SqlParameterList();
            sqlParams.Add("@KInterID", SqlDbType.Int, mClassID);
            // The payment subquery is left-joined, so each payment type used gives one row that
            // repeats the shift, cashier and bill columns. A shift without payments still gives
            // one row, with null payment columns.
            dtClass = DataHelperLocal.GetDataTable(@"SELECT p.ClassBillNo, p.BeginTime, isnull(p.EndTime, GETDATE()) AS EndTime, p.FOffWorkFlag,
                    p.FBoxBeginAmount, p.FBoxEndAmount, p.FVIPSpareAmount, h.hazdm, h.hamc, isnull(k.FBillCount, 0) AS FBillCount,
                    isnull(k.FAmount, 0) AS FAmount, t.mpayindex, t.mpayname, y.FPayCount, y.FPayAmount
                FROM Pr_PosClass p LEFT OUTER JOIN
                    handlers h ON p.CLczyID = h.haID LEFT OUTER JOIN
                    (SELECT mClassID, COUNT(KInterID) AS FBillCount, SUM(PRealAmount) AS FAmount FROM Pr_PosK GROUP BY mClassID) k ON p.KInterID = k.mClassID LEFT OUTER JOIN
                    (SELECT a.mClassID, b.POS_PayID, COUNT(b.MInterID) AS FPayCount, SUM(b.POS_PayJe) AS FPayAmount
                     FROM Pr_PosK a INNER JOIN Pr_PosPay b ON a.KInterID = b.MInterID GROUP BY a.mClassID, b.POS_PayID) y ON p.KInterID = y.mClassID LEFT OUTER JOIN
                    PayTypeInfo t ON y.POS_PayID = t.mpayid
                WHERE p.KInterID = @KInterID ORDER BY y.POS_PayID", sqlParams.Get_List());
            // A missing KInterID disables both actions, so DoOK and printing never work on an
            // empty dtClass.
            if (dtClass.Rows.Count == 0)
            {
                MessageBox.Show("班次不存在！", "提示");
                btnOK.Enabled = false;
                btnPrint.Enabled = false;
                return;
            }

            //应交现金 = 备用金 + 现金收入（付款方式序号 0）
            DataRow dr = dtClass.Rows[0];
            // Compute sums FPayAmount over the rows with payment index 0. Example: an opening
            // float of 200.00 with cash rows of 300.00 and 50.00 gives 550.00.
            decimal dCash = CommFunc.ConvertDBNullToDecimal(dr["FBoxBeginAmount"]) + CommFunc.ConvertDBNullToDecimal(dtClass.Compute("sum(FPayAmount)", "mpayindex = 0"));
            // The expected cash is copied into every row, so any reader of dtClass can take it
            // from any row. GetDataTable returns a fresh table on each bind, so adding the column
            // again on a rebind does not collide.
            dtClass.Columns.Add("FCashAmount", typeof(decimal));
            foreach (DataRow drPay in dtClass.Rows) drPay["FCashAmount"] = dCash;

            bOffWork = CommFunc.ConvertDBNullToBool(dr["FOffWorkFlag"]);
            txtClassBillNo.Text = CommFunc.ConvertDBNullToString(dr["ClassBillNo"]);
            txtUser.Text = CommFunc.ConvertDBNullToString(dr["hazdm"]) + " " + CommFunc.ConvertDBNullToString(dr["hamc"]);
            txtBeginTime.Text = CommFunc.ConvertDBNullToDateTime(dr["BeginTime"]).ToString("yyyy-MM-dd HH:mm:ss");
            txtEndTime.Text = CommFunc.ConvertDBNullToDateTime(dr["EndTime"]).ToString("yyyy-MM-dd HH:mm:ss");
            txtBillCount.Text = CommFunc.ConvertDBNullToInt32(dr["FBillCount"]).ToString();
            txtAmount.Text = CommFunc.ConvertDBNullToDecimal(dr["FAmount"]).ToString("0.00");
            txtBoxBegin.Text = CommFunc.ConvertDBNullToDecimal(dr["FBoxBeginAmount"]).ToString("0.00");
            txtCashAmount.Text = dCash.ToString("0.00");
            txtVIPSpare.Text = CommFunc.ConvertDBNullToDecimal(dr["FVIPSpareAmount"]).ToString("0.00");
            // The filter hides the null-payment row of a shift without payments, because a null
            // FPayCount fails the comparison.
            gridPay.DataSource = new DataView(dtClass, "FPayCount > 0", "", DataViewRowState.CurrentRows);

            //已交班的班次只查看、重打；交班只在收银窗口（Owner）进行
            txtMoney.Text = bOffWork ? CommFunc.ConvertDBNullToDecimal(dr["FBoxEndAmount"]).ToString("0.00") : dCash.ToString("0.00");
            txtMoney.ReadOnly = bOffWork;
            // Owner is checked only here, so it must be set before BindData is called for closing
            // to be possible.
            btnOK.Enabled = !bOffWork && Owner != null;
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtMoney.Focus();
            txtMoney.SelectAll();
        }

        //交班：关闭班次，上传总部，打印交班报表
        public override void DoOK()
        {
            // After a successful close, the rebind sees FOffWorkFlag = 1 and disables btnOK, so a
            // repeated Enter returns here.
            if (!btnOK.Enabled) return;
            decimal dMoney;
            if (!decimal.TryParse(txtMoney.Text.Trim(), out dMoney) || dMoney < 0)
            {
                MessageBox.Show("请输入正确的实点现金！", "提示");
                txtMoney.Focus();
                return;
            }
            if (MessageBox.Show("确定要交班吗？", "请问：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;

            SqlParameterList sqlParams = new SqlParameterList();
            sqlParams.Add("@KInterID", SqlDbType.Int, mClassID);
            sqlParams.Add("@FBoxEndAmount", SqlDbType.Decimal, dMoney);
            // One batch stamps the shift's end time, counted cash and closed flag, and clears the
            // register's current user and box money. Any non-empty return is taken as the error
            // text.
            string sResult = DataHelperLocal.ExecuteSQL(@"Update Pr_PosClass set EndTime = GETDATE(), FBoxEndAmount = @FBoxEndAmount, FOffWorkFlag = 1 where KInterID = @KInterID
                            Update Parameter_Pos set ClassTime = GETDATE(), ClassUser = '', InBoxMoney = 0", sqlParams.Get_List());
            if (sResult != "")
            {
                MessageBox.Show("交班失败：" + sResult, "提示");
                return;
            }
            SysClass sc = new SysClass();
            sc.setPosClassBillCount(mClassID);
            SysVar.hasPushToNc = 0;

            //班次上传总部
            RmoWebService.GetRmoState(true);
            sqlParams = new SqlParameterList();
            sqlParams.Add("@KInterID", SqlDbType.Int, mClassID);
            // The row is reread after the update, so the upload carries the new EndTime,
            // FBoxEndAmount and FOffWorkFlag.
            DataSet dsClass = DataHelperLocal.GetDataSet("SELECT * FROM Pr_PosClass WHERE KInterID = @KInterID", sqlParams.Get_List());
            dsClass.Tables[0].TableName = "Pr_PosClass";
            RmoWebService.SetPOSClassData(dsClass);

            // Rebinding reloads dtClass in its closed state, sets bOffWork and locks the controls
            // before printing.
            BindData(mClassID.ToString());
            SysPrint sysPrint = new SysPrint();
            // This passes false, while btnPrint passes bOffWork, which is true for any shift
            // already closed.
            sysPrint.setPrinDataClass(dtClass, false);
            DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            SysPrint sysPrint = new SysPrint();
            sysPrint.setPrinDataClass(dtClass, bOffWork);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtMoney_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter (13) runs DoOK; Escape (27) closes the form and leaves the shift open.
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
