/*
 * Lets a member spend points on gift goods. Load fills the grid from the local database with every
 * product whose posPoint is positive and whose isuse is above zero and not 3. The quantity box
 * keeps focus, so Up and Down move the grid row and Enter runs DoOK. DoOK prices the selected row
 * at posPoint times quantity and checks it against the balance shown in txtSpareFs. It then
 * deducts the points through SetMemberInt_Amt and closes with OK only if that call returns
 * non-zero.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 会员赠品领取：会员用积分领取赠品(商品的 posPoint 为每件所需积分)，积分在总部扣除
    /// </summary>
    public partial class frmSelVIPPresentGoods : BaseForm
    {
        public frmSelVIPPresentGoods()
        {
            InitializeComponent();
            // Only the grid's own columns are shown; posPoint, prmc and UnitName still stay in the
            // bound rows for DoOK to read.
            this.gridGoods.AutoGenerateColumns = false;
        }

        private void frmSelVIPPresentGoods_Load(object sender, EventArgs e)
        {
            // Cheapest gifts come first, and ties are ordered by FNumber.
            string strSQL = @"SELECT ProductK.FItemID, ProductK.FNumber, ProductK.prmc, ProductK.ggxh, ProductUnit.UnitName, ProductK.posPoint
                FROM ProductK LEFT OUTER JOIN ProductUnit ON ProductK.UnitID = ProductUnit.FUnitID
                WHERE (ProductK.posPoint > 0) and (ProductK.isuse > 0) and (ProductK.isuse <> 3) order by ProductK.posPoint, ProductK.FNumber";
            gridGoods.DataSource = DataHelperLocal.GetDataTable(strSQL);
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            // Focusing the quantity box first is what lets its KeyDown handler drive both row
            // selection and confirmation.
            txtQty.Focus();
            txtQty.SelectAll();
        }

        //领取赠品：扣会员积分
        public override void DoOK()
        {
            if (gridGoods.CurrentRow == null)
            {
                MessageBox.Show("请选择赠品！", "提示");
                return;
            }
            int iQty = CommFunc.ConvertDBNullToInt32(txtQty.Text);
            if (iQty <= 0)
            {
                MessageBox.Show("请输入正确的数量！", "提示");
                txtQty.Focus();
                return;
            }
            DataRow dr = ((DataRowView)gridGoods.CurrentRow.DataBoundItem).Row;
            // For example, posPoint 50 and quantity 3 need 150 points, which is refused if the
            // balance is 120.
            decimal dIntegral = CommFunc.ConvertDBNullToDecimal(dr["posPoint"]) * iQty;
            if (dIntegral > CommFunc.ConvertDBNullToDecimal(txtSpareFs.Text))
            {
                MessageBox.Show("会员积分不足，不能领取!", "提示");
                return;
            }

            SysFunction sysFun = new SysFunction();
            // The deduction is passed as a negative amount, such as -150. A zero result stops here
            // without closing the form or showing a message.
            if (sysFun.SetMemberInt_Amt(CommFunc.ConvertDBNullToInt32(iVipID.Text), txtCardNo.Text, 0, -dIntegral, 0, "") == 0)
                return;
            MessageBox.Show(string.Format("{0} {1}{2} 领取成功，扣除积分 {3}", dr["prmc"], iQty, dr["UnitName"], dIntegral.ToString("0")), "提示");
            // Setting DialogResult closes the modal dialog and reports success to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //上下键选赠品，回车领取
        private void txtQty_KeyDown(object sender, KeyEventArgs e)
        {
            // 13 is Enter, 38 is Up and 40 is Down. Marking them handled stops the text box from
            // also acting on them.
            switch (e.KeyValue)
            {
                case 13:
                    e.Handled = true;
                    this.DoOK();
                    break;
                case 38:
                    e.Handled = true;
                    if (gridGoods.CurrentRow != null && gridGoods.CurrentRow.Index > 0)
                        gridGoods.CurrentCell = gridGoods.Rows[gridGoods.CurrentRow.Index - 1].Cells[0];
                    break;
                case 40:
                    e.Handled = true;
                    if (gridGoods.CurrentRow != null && gridGoods.CurrentRow.Index < gridGoods.Rows.Count - 1)
                        gridGoods.CurrentCell = gridGoods.Rows[gridGoods.CurrentRow.Index + 1].Cells[0];
                    break;
            }
        }
    }
}
