/*
 * Lists this store's online-mall orders fetched from headquarters and lets the user print or
 * accept the selected one. BindData sends the store, the user and the all-orders flag as a one-row
 * DataSet and binds the returned table to binDetail. It runs again when the form is shown, on
 * refresh, when the filter is toggled and after a successful accept. Print and accept both read
 * the order id from binDetail's current row, where 0 means no order is selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 查看网上商城订单：本店的新订单（或全部订单）从总部读取；打印订单；接单（在总部改订单状态）。
    /// </summary>
    public partial class frmMallBillView : BaseForm
    {
        /// <summary>业务单据类型：25221 订单</summary>
        private const int iMallBillType = 25221;
        /// <summary>接单后的订单状态</summary>
        private const string sAcceptState = "2";

        public frmMallBillView()
        {
            InitializeComponent();
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            BindData();
        }

        /// <summary>
        /// 从总部读取本店订单：新订单，勾选“全部订单”时为全部。
        /// </summary>
        private void BindData()
        {
            SqlParameterList p = new SqlParameterList();
            p.Add("@FIdentify", SqlDbType.VarChar, SysVar.sFIdentify);
            p.Add("@FStockID", SqlDbType.Int, SysVar.iStockID);
            p.Add("@FUserID", SqlDbType.Int, SysVar.iUserID);
            p.Add("@FAllFlag", SqlDbType.Int, chkAll.Checked ? 1 : 0);
            // A SELECT with no FROM returns exactly one row whose columns are the parameter
            // values, which turns the parameters into the DataSet shape the web service call
            // takes.
            DataSet ds = DataHelperLocal.GetDataSet("SELECT @FIdentify AS FIdentify, @FStockID AS FStockID, @FUserID AS FUserID, @FAllFlag AS FAllFlag", p.Get_List());
            DataTable dtMallBill = RmoWebService.GetMallBillList(ds);
            // A null table is treated as a connection failure, and the earlier DataSource is kept,
            // so the grid still shows the last rows it loaded.
            if (dtMallBill == null)
            {
                MessageBox.Show("无法连接总部服务器，读取商城订单失败！", "提示");
                return;
            }
            binDetail.DataSource = dtMallBill;
        }

        //当前选中的订单
        private int A_GetKInterID()
        {
            // Current is null when the bound table is empty or nothing is bound yet, and callers
            // treat the 0 returned in that case as no selection.
            DataRowView drv = binDetail.Current as DataRowView;
            if (drv == null) return 0;
            return CommFunc.ConvertDBNullToInt32(drv["KInterID"]);
        }

        //打印订单（开了新订单自动打印时为重打）
        private void btnPrint_Click(object sender, EventArgs e)
        {
            int iKInterID = A_GetKInterID();
            if (iKInterID == 0)
            {
                MessageBox.Show("请选择订单！", "提示");
                return;
            }
            SysPrint mSysPrint = new SysPrint();
            mSysPrint.PrintMallBill(iKInterID, SysVar.iFMallPrinFlag);
        }

        //接单：总部的订单状态改为已接单
        private void btnAccept_Click(object sender, EventArgs e)
        {
            int iKInterID = A_GetKInterID();
            if (iKInterID == 0)
            {
                MessageBox.Show("请选择订单！", "提示");
                return;
            }
            DataSet dsR = RmoWebService.SetMallBillStatus(iKInterID, iMallBillType, sAcceptState);
            // A null DataSet, a missing table or an empty first table all count as the server
            // being unreachable, which keeps the indexing of Rows[0] below from failing.
            if (dsR == null || dsR.Tables.Count == 0 || dsR.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("无法连接总部服务器，接单失败！", "提示");
                return;
            }
            string sMessage = CommFunc.ConvertDBNullToString(dsR.Tables[0].Rows[0]["FMessage"]);
            // A non-empty FMessage from headquarters means the status change was refused, so its
            // text is shown and the list is left as it is.
            if (sMessage != "")
            {
                MessageBox.Show("接单失败：" + sMessage, "提示");
                return;
            }
            // Reloading reruns the same query, so the grid keeps the current all-orders filter.
            BindData();
        }

        private void btnFiler_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            BindData();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview：Esc 关闭，F4 刷新，F5 打印，F6 接单，与按钮上的文字一致。
        /// </summary>
        private void frmMallBillView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                case Keys.F4:
                    // The handlers ignore sender and args, so passing null is enough to reuse them
                    // for the shortcut keys.
                    btnFiler_Click(null, null);
                    break;
                case Keys.F5:
                    btnPrint_Click(null, null);
                    break;
                case Keys.F6:
                    btnAccept_Click(null, null);
                    break;
            }
        }
    }
}
