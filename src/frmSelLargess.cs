/*
 * Lists the gift lines of every scheme in t_FL_LargessSets, joined to the scheme header, product
 * and unit tables, and adds a client-side FSelect tick column that the load step pre-ticks. The
 * user toggles ticks with Space or by clicking the checkbox. Enter or the OK button runs DoOK,
 * which checks the ticks and copies the ticked lines into dtGoodsGet. The dialog result becomes OK
 * only when every choose-one scheme has at most one ticked line and at least one line is ticked in
 * total.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 选择赠品：列出本单满足的赠送方案(t_FL_LargessSets，由pr_GetLargessSome2生成)，勾选的赠品加入销售
    /// </summary>
    public partial class frmSelLargess : BaseForm
    {
        /// <summary>
        /// 选中的赠品：FItemID, mFQty, mFPrice, mFEntryID, mFParentID, mFGroupID
        /// </summary>
        public DataTable dtGoodsGet = null;

        public frmSelLargess()
        {
            InitializeComponent();
        }

        /// <summary>
        /// binDetail的当前行，没有时为null
        /// </summary>
        private DataRowView CurrentRow
        {
            // Guards the index because Position is -1 when the list is empty, so callers must
            // handle null.
            get { return binDetail.Position >= 0 && binDetail.Position < binDetail.Count ? (DataRowView)binDetail[binDetail.Position] : null; }
        }

        private void frmSelLargess_Load(object sender, EventArgs e)
        {
            if (SysVar.sSysStyle == 3) SysClass.SetFormColorType(this);
            string strSql = @"SELECT b.KInterID, b.PLKdh, a.mFSetName, a.mFEntryID, a.mFItemID, a.mFParentID, a.mFQty, a.mFPrice, 
                        a.mFSelectType, a.mFGroupID, c.FNumber, c.prmc, c.ggxh, d.UnitName
                        FROM dbo.t_FL_LargessSets AS a INNER JOIN
                        dbo.Pr_LargessK AS b ON a.mFGroupID = b.KInterID INNER JOIN
                        dbo.ProductK AS c ON a.mFItemID = c.FItemID INNER JOIN
                        dbo.ProductUnit AS d ON c.UnitID = d.FUnitID order by b.KInterID,a.mFEntryID";
            DataTable dt = DataHelperLocal.GetDataTable(strSql);
            // FSelect is not returned by the query; it is added here so the grid's checkbox column
            // has a bool column to bind to.
            dt.Columns.Add("FSelect", typeof(bool));
            // 全部赠送(mFSelectType 0)的默认勾选；任选一种(mFSelectType 1)的默认勾选该方案的第一种
            int iGroupID = -1;
            foreach (DataRow dr in dt.Rows)
            {
                int iThisGroup = CommFunc.ConvertDBNullToInt32(dr["mFGroupID"]);
                // This works only because the ORDER BY keeps each scheme's lines together, since
                // mFGroupID equals KInterID through the join. For choose-one groups 5,5,7 the
                // ticks come out true,false,true; all-gift lines are always true.
                dr["FSelect"] = CommFunc.ConvertDBNullToInt32(dr["mFSelectType"]) != 1 || iThisGroup != iGroupID;
                // Updated on every row, including all-gift rows, so the comparison is always
                // against the row just before.
                iGroupID = iThisGroup;
            }
            binDetail.DataSource = dt;
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            gridList.Focus();
        }

        //确定赠送
        public override void DoOK()
        {
            // Ending the edit on both the grid and the binding source pushes a pending checkbox
            // change into the DataRow; without this the last toggle could be missed when reading
            // FSelect.
            gridList.EndEdit();
            binDetail.EndEdit();
            DataTable dt = (DataTable)binDetail.DataSource;
            // Rebuilt from scratch on each call, so repeated OK attempts never accumulate rows.
            dtGoodsGet = new DataTable();
            dtGoodsGet.Columns.Add("FItemID", typeof(int));
            dtGoodsGet.Columns.Add("mFQty", typeof(decimal));
            dtGoodsGet.Columns.Add("mFPrice", typeof(decimal));
            dtGoodsGet.Columns.Add("mFEntryID", typeof(int));
            dtGoodsGet.Columns.Add("mFParentID", typeof(int));
            dtGoodsGet.Columns.Add("mFGroupID", typeof(int));
            foreach (DataRow dr in dt.Rows)
            {
                if (!CommFunc.ConvertDBNullToBool(dr["FSelect"])) continue;
                // Counts ticked rows of this row's group with a DataTable filter; a count above 1
                // rejects the whole selection without setting DialogResult.
                if (CommFunc.ConvertDBNullToInt32(dr["mFSelectType"]) == 1 &&
                    dt.Select("FSelect = true and mFGroupID = " + CommFunc.ConvertDBNullToInt32(dr["mFGroupID"]).ToString()).Length > 1)
                {
                    MessageBox.Show("[" + dr["PLKdh"].ToString() + "]只能选择一种赠品!", "提示");
                    return;
                }
                // Values are passed in the same order as the columns added above.
                dtGoodsGet.Rows.Add(dr["mFItemID"], dr["mFQty"], dr["mFPrice"], dr["mFEntryID"], dr["mFParentID"], dr["mFGroupID"]);
            }
            // Nothing ticked leaves the dialog open.
            if (dtGoodsGet.Rows.Count == 0)
            {
                MessageBox.Show("请选择赠品!", "提示");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void gridList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Marking the key handled stops the grid's own Enter handling before
                    // confirming.
                    e.Handled = true;
                    this.DoOK();
                    break;
                case Keys.Space:
                    // 空格勾选/取消当前行
                    DataRowView drv = CurrentRow;
                    if (drv != null)
                    {
                        // A DBNull tick reads as false, so the first Space ticks the row.
                        drv["FSelect"] = !CommFunc.ConvertDBNullToBool(drv["FSelect"]);
                        // Commits the toggle at once so DoOK's filter sees it.
                        binDetail.EndEdit();
                    }
                    e.Handled = true;
                    break;
            }
        }

        private void gridList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A checkbox click stays as an uncommitted edit until committed; committing here
            // updates the bound row immediately. RowIndex -1 is the header row and is ignored.
            if (e.RowIndex >= 0 && gridList.Columns[e.ColumnIndex] == FSelect)
                gridList.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}
