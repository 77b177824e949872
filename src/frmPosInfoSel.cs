/*
 * Lets the user pick a POS terminal from the B_POSInfo rows fetched from the remote service when
 * the form loads. The OK button, Enter in the grid, or a double-click on a data row all run DoOK.
 * DoOK sends the chosen row and its FItemID to SysClass.SavePOSInfo. Only if that save succeeds
 * does it store the ID in SysVar.iClientPosID and close with OK. Esc or Cancel closes the form
 * without saving.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 选择机台号
    /// </summary>
    public partial class frmPosInfoSel : BaseForm
    {
        public frmPosInfoSel()
        {
            InitializeComponent();
        }

        private void frmPosInfoSel_Load(object sender, EventArgs e)
        {
            RmoWebService.GetRmoState(true);
            string strSQL = "Select FItemID,FPosName,FPosNumber from B_POSInfo order by FItemID";
            DataTable dtPosInfo = RmoWebService.GetPosDataTableBySql(strSQL);
            // If the query returns null, the user is warned and the grid is left unbound.
            if (dtPosInfo == null)
            {
                MessageBox.Show("无法连接远程服务器，不能获取机台号！", "提示");
                return;
            }
            // Only the columns defined in the designer are shown; extra query columns are not
            // added.
            gridPosInfo.AutoGenerateColumns = false;
            gridPosInfo.DataSource = dtPosInfo;
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            gridPosInfo.Focus();
        }

        //保存选择的机台号
        public override void DoOK()
        {
            if (gridPosInfo.CurrentRow == null)
            {
                MessageBox.Show("请选择机台号！", "提示");
                return;
            }

            DataRow dr = ((DataRowView)gridPosInfo.CurrentRow.DataBoundItem).Row;
            int iPosID = CommFunc.ConvertDBNullToInt32(dr["FItemID"]);
            DataSet ds = new DataSet();
            // Clone copies only the schema, and ImportRow then adds this one row, so the saved
            // DataSet holds a single row with the same columns.
            DataTable dt = dr.Table.Clone();
            dt.ImportRow(dr);
            ds.Tables.Add(dt);
            // If the save fails, the dialog stays open and iClientPosID keeps its old value.
            if (!SysClass.SavePOSInfo(iPosID, ds))
                return;

            SysVar.iClientPosID = iPosID;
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

        private void gridPosInfo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header, so double-clicking the header does nothing.
            if (e.RowIndex >= 0)
                this.DoOK();
        }

        private void gridPosInfo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                // Enter (13) confirms the current row, and Escape (27) closes the form.
                case 13:
                    e.Handled = true;
                    this.DoOK();
                    break;
                case 27:
                    this.Close();
                    break;
            }
        }
    }
}
