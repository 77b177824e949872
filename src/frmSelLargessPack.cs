/*
 * Looks up the gift packs whose FPackCode equals sCodeBar for the current stock ID and whose date
 * range covers the current time, and binds them to binMaster. Every change of the current pack
 * reloads that pack's lines into binDetail through BindDetail. Enter, double-click and the OK
 * button all call DoOK, which closes with OK only when the current pack has at least one line.
 * binDetail is public, so the chosen pack's lines stay reachable through it after the dialog
 * closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 选择礼包：按扫描的礼包码列出有效的礼包(Pr_LargessK PLtype 93)，确定后礼包明细加入销售
    /// </summary>
    public partial class frmSelLargessPack : BaseForm
    {
        /// <summary>
        /// 礼包码(Pr_LargessK.FPackCode)
        /// </summary>
        public string sCodeBar = "";
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string sMemberNum = "";

        public frmSelLargessPack()
        {
            InitializeComponent();
        }

        /// <summary>
        /// binMaster的当前行，没有时为null
        /// </summary>
        private DataRowView CurrentPack
        {
            // Same bounds check as for a grid row; returns null when no pack matched the code.
            get { return binMaster.Position >= 0 && binMaster.Position < binMaster.Count ? (DataRowView)binMaster[binMaster.Position] : null; }
        }

        private void frmSelLargessPack_Load(object sender, EventArgs e)
        {
            if (SysVar.sSysStyle == 3) SysClass.SetFormColorType(this);
            lblCodeBar.Text = "礼包码：" + sCodeBar;
            lblMember.Text = "会员：" + sMemberNum;
            SqlParameterList pList = new SqlParameterList();
            // The code and stock ID are passed as parameters rather than concatenated into the
            // SQL.
            pList.Add("@FPackCode", SqlDbType.VarChar, 50, sCodeBar);
            pList.Add("@StockID", SqlDbType.Int, SysVar.iStockID);
            string strSql = @"SELECT KInterID, PLKdh, FPackName, PLKprje, EndDate FROM Pr_LargessK 
                        WHERE (PLtype = 93) and FSaleType = 0 and (PLKshbz = 1) and (BeginDate <= GETDATE()) AND 
                        (GETDATE() <= EndDate) and (PLstate = 1) and (PLstID = @StockID) and FPackCode = @FPackCode ORDER BY KInterID";
            binMaster.DataSource = DataHelperLocal.GetDataTable(strSql, pList.Get_List());
            // Called explicitly so the detail grid matches the first pack, or is emptied when none
            // matched, whether or not the DataSource assignment raises PositionChanged.
            BindDetail();
        }

        /// <summary>
        /// 当前礼包的明细：商品、礼包数量、礼包价，mFDis_Count为礼包ID(删除时同礼包的行一起删除)
        /// </summary>
        private void BindDetail()
        {
            // With no current pack the query runs for KInterID 0.
            int iKInterID = CurrentPack == null ? 0 : CommFunc.ConvertDBNullToInt32(CurrentPack["KInterID"]);
            SqlParameterList pList = new SqlParameterList();
            pList.Add("@KInterID", SqlDbType.Int, iKInterID);
            // mFAmount is computed in SQL as quantity times price, for example 2 × 15.00 = 30.00.
            // Lines keep the pack's mEntryNO order.
            string strSql = @"SELECT b.MFitemID AS mFItemID, c.FNumber, c.prmc, c.ggxh, d.UnitName, b.PLMxprsl AS mFQty, 
                        b.PLMxprdj AS mFPrice, b.PLMxprsl * b.PLMxprdj AS mFAmount, a.KInterID AS mFDis_Count
                        FROM Pr_LargessK AS a INNER JOIN Pr_LargessMx AS b ON a.KInterID = b.MInterID 
                        INNER JOIN ProductK AS c ON b.MFitemID = c.FItemID 
                        INNER JOIN ProductUnit AS d ON c.UnitID = d.FUnitID
                        WHERE a.KInterID = @KInterID ORDER BY b.mEntryNO";
            binDetail.DataSource = DataHelperLocal.GetDataTable(strSql, pList.Get_List());
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            gridPack.Focus();
        }

        //确定
        public override void DoOK()
        {
            // An empty detail covers both cases: no pack matched the code, or the pack has no
            // lines.
            if (binDetail.Count == 0)
            {
                MessageBox.Show("该礼包没有商品！", "提示");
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
            // Keeps the detail grid in step with the highlighted pack.
            BindDetail();
        }

        private void gridPack_DoubleClick(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void gridPack_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Handled stops the grid from moving to the next row first, so the confirmed pack
                // is the highlighted one.
                e.Handled = true;
                this.DoOK();
            }
        }
    }
}
