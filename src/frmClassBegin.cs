/*
 * Opens a cashier shift. Load fills read-only cashier, POS and time fields, the shift list from
 * B_ClassInfo, and the default cash float from Parameter_Pos. DoOK validates the float and gets a
 * new ID and bill number. It then inserts the shift row and updates Parameter_Pos in one SQL
 * batch, stores the ID and bill number in SysVar, and reads the row back to send through
 * RmoWebService.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 当班（开始班次）
    /// </summary>
    public partial class frmClassBegin : BaseForm
    {
        public frmClassBegin()
        {
            InitializeComponent();
        }

        private void frmClassBegin_Load(object sender, EventArgs e)
        {
            txtUser.Text = SysVar.sUCode + " " + SysVar.sUName;
            txtPosID.Text = SysVar.iClientPosID.ToString();
            // For display only; the saved row takes its times from the database's GETDATE().
            txtDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            DataTable dtClassInfo = DataHelperLocal.GetDataTable("SELECT FItemID,FClassName FROM B_ClassInfo order by FItemID");
            cmbClass.DisplayMember = "FClassName";
            cmbClass.ValueMember = "FItemID";
            cmbClass.DataSource = dtClassInfo;

            object oMoney = DataHelperLocal.GetValue("SELECT InBoxMoney FROM Parameter_Pos");
            // Shown to two decimals, so 50 becomes "50.00". DoOK writes the entered amount back to
            // InBoxMoney, so the next shift defaults to this float.
            txtMoney.Text = CommFunc.ConvertDBNullToDecimal(oMoney).ToString("0.00");
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtMoney.Focus();
            txtMoney.SelectAll();
        }

        //开始班次
        public override void DoOK()
        {
            decimal dMoney;
            // Rejects empty, non-numeric or negative text; 0 is accepted.
            if (!decimal.TryParse(txtMoney.Text.Trim(), out dMoney) || dMoney < 0)
            {
                MessageBox.Show("请输入正确的钱箱备用金！", "提示");
                txtMoney.Focus();
                return;
            }

            // With no shift selected, 0 is stored as the shift item ID.
            int iClassItemID = cmbClass.SelectedValue == null ? 0 : CommFunc.ConvertDBNullToInt32(cmbClass.SelectedValue);
            SysFunction sysF = new SysFunction();
            // The ID and bill number are taken before the insert and reused in both statements and
            // in the read-back at 728.
            int iClassID = sysF.GetMaxID("Pr_PosClass", "KInterID");
            string sClassBillNo = sysF.GetBillNo("POSBC", "Pr_PosClass", "ClassBillNo");
            SqlParameterList sqlParams = new SqlParameterList();
            sqlParams.Add("@KInterID", SqlDbType.Int, iClassID);
            sqlParams.Add("@ClassBillNo", SqlDbType.VarChar, sClassBillNo);
            sqlParams.Add("@mClassItemID", SqlDbType.Int, iClassItemID);
            sqlParams.Add("@mClassName", SqlDbType.VarChar, cmbClass.Text);
            sqlParams.Add("@mPosID", SqlDbType.Int, SysVar.iClientPosID);
            sqlParams.Add("@CLczyID", SqlDbType.Int, SysVar.iUserID);
            sqlParams.Add("@Money", SqlDbType.Decimal, dMoney);
            sqlParams.Add("@FStockID", SqlDbType.Int, SysVar.iStockID);
            sqlParams.Add("@ClassUser", SqlDbType.VarChar, SysVar.sUCode);
            // Inserts the shift with end amount, VIP amount, off-work flag and bill count at 0 and
            // K_UpBz at 1. It then updates every Parameter_Pos row with this cashier, shift ID,
            // time and float.
            string strSQL = @"INSERT INTO Pr_PosClass(KInterID, ClassBillNo, mClassItemID, mClassName, mPosID, BeginTime, ClassDate, CLczyID, 
                            FBoxBeginAmount, FBoxEndAmount, FVIPSpareAmount, K_UpBz, FStockID, FOffWorkFlag, FBillCount)
                            VALUES(@KInterID, @ClassBillNo, @mClassItemID, @mClassName, @mPosID, GETDATE(), GETDATE(), @CLczyID, @Money, 0, 0, 1, @FStockID, 0, 0)
                            Update Parameter_Pos set ClassUser = @ClassUser,PosClassInterID = @KInterID,ClassTime = GETDATE(),InBoxMoney = @Money";
            string sResult = DataHelperLocal.ExecuteSQL(strSQL, sqlParams.Get_List());
            // Any non-empty return is treated as an error message, and the method stops before
            // SysVar changes.
            if (sResult != "")
            {
                MessageBox.Show("当班失败：" + sResult, "提示");
                return;
            }

            // SysVar takes the new shift only after the local insert succeeded.
            SysVar.iClassID = iClassID;
            SysVar.iClassBillNo = sClassBillNo;

            //班次上传总部
            RmoWebService.GetRmoState(true);
            // The row is re-read so the upload carries the values the database stored, and the
            // table is named Pr_PosClass before sending.
            DataSet dsClass = DataHelperLocal.GetDataSet("SELECT * FROM Pr_PosClass WHERE KInterID = @KInterID", new SqlParameter[] { new SqlParameter("@KInterID", iClassID) });
            dsClass.Tables[0].TableName = "Pr_PosClass";
            RmoWebService.SetPOSClassData(dsClass);
            // Reached only after the upload call returns; an exception there leaves the shift
            // saved locally with SysVar already updated.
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

        private void txtMoney_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is Enter and 27 is Esc. The form sets no AcceptButton, so Enter confirms
            // only through this handler.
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
