/*
 * Lets the user pick a held bill. On load, the bill list is read from Temp_Pr_PosK and bound to
 * binMaster, with each bill's line count and the sum of its line amounts. Every move of
 * binMaster's position re-queries that bill's lines into gridPos and stores its KInterID in the
 * public mKinterID. Enter, double-click and the OK button all go through DoOK, which returns OK
 * only when mKinterID is non-zero.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 取挂单
    /// </summary>
    public partial class frmGetHandBill : BaseForm
    {
        /// <summary>
        /// 选中挂单的Temp_Pr_PosK.KInterID
        /// </summary>
        public int mKinterID = 0;

        public frmGetHandBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// binMaster的当前行，没有时为null
        /// </summary>
        private DataRowView CurrentBill
        {
            // Position can be -1 when the list is empty, so the bounds check returns null instead
            // of indexing out of range.
            get { return binMaster.Position >= 0 && binMaster.Position < binMaster.Count ? (DataRowView)binMaster[binMaster.Position] : null; }
        }

        private void frmGetHandBill_Load(object sender, EventArgs e)
        {
            if (SysVar.sSysStyle == 3) SysClass.SetFormColorType(this);
            // SUM over a bill with no lines yields NULL rather than 0. The LEFT JOIN keeps bills
            // whose handler row is missing, with hamc as NULL.
            string strSql = @"SELECT a.KInterID, a.PPOSTime, b.hamc, 
                        (SELECT COUNT(*) FROM Temp_Pr_PosMx WHERE MInterID = a.KInterID) AS FCount,
                        (SELECT SUM(mFActualAmount) FROM Temp_Pr_PosMx WHERE MInterID = a.KInterID) AS FAmount
                        FROM Temp_Pr_PosK AS a LEFT OUTER JOIN handlers AS b ON a.mczyID = b.haID ORDER BY a.KInterID";
            binMaster.DataSource = DataHelperLocal.GetDataTable(strSql);
            // Sets the detail grid and mKinterID for the first bill, or 0 when there are none,
            // before the user moves the selection.
            BindDetail();
        }

        /// <summary>
        /// 显示当前挂单的明细，列与销售界面的明细相同，取单时按列名复制
        /// </summary>
        private void BindDetail()
        {
            // With no current row this becomes 0, which DoOK reads as no held bill.
            mKinterID = CurrentBill == null ? 0 : CommFunc.ConvertDBNullToInt32(CurrentBill["KInterID"]);
            SqlParameterList pList = new SqlParameterList();
            pList.Add("@KInterID", SqlDbType.Int, mKinterID);
            // The aliases copy mFActualPrice into both mFPriceFor and mFAmountFor. The inner joins
            // drop lines whose product, category or unit row is missing.
            string strSql = @"select a.*,b.FNumber as mFNumber,b.prmc as mFName,b.prtm as mFCode,c.lb_mc,b.ggxh,
                        d.UnitName as mUnitName,b.lsj,b.FCouponType,b.FPriceMode,
                        a.mFActualPrice as mFPriceFor,a.mFActualPrice as mFAmountFor,
                        a.mF_Przdm as mFSendForFlag,a.mFDiscount as mFDiscountFor,b.Fcompagesflag,'' as code
                        from dbo.Temp_Pr_PosMx a 
                        inner join ProductK b on a.mFItemID = b.FItemID
                        inner join ProductLb c on b.prlbID = c.LB_ID
                        inner join ProductUnit d on b.UnitID = d.FUnitID
                        where a.MInterID = @KInterID order by a.mEntryNO";
            gridPos.DataSource = DataHelperLocal.GetDataTable(strSql, pList.Get_List());
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            gridBill.Focus();
        }

        //取单
        public override void DoOK()
        {
            // 0 is the value BindDetail leaves when binMaster has no current row.
            if (mKinterID == 0)
            {
                MessageBox.Show("没有挂单！", "提示");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void binMaster_PositionChanged(object sender, EventArgs e)
        {
            BindDetail();
        }

        private void gridBill_DoubleClick(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void gridBill_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Handled stops the grid's own Enter handling, so only DoOK acts on the key.
                e.Handled = true;
                this.DoOK();
            }
        }
    }
}
