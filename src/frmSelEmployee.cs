/*
 * Lets the cashier pick an active employee from the local Employee table, re-querying on every
 * change to the search box. Up and Down in the search box move binDetail's position, so the
 * highlighted grid row changes while focus stays in the box. The OK button, Enter in the grid, or
 * a double-click all run DoOK. DoOK copies the current row's EmID into FItemID and closes with OK,
 * so callers read FItemID afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 选择营业员
    /// </summary>
    public partial class frmSelEmployee : BaseForm
    {
        /// <summary>
        /// 选中的营业员ID(Employee.EmID)
        /// </summary>
        public int FItemID = 0;

        public frmSelEmployee()
        {
            InitializeComponent();
        }

        /// <summary>
        /// binDetail的当前行，没有时为null
        /// </summary>
        private DataRowView CurrentRow
        {
            // When the list is empty, Position is -1 and Count is 0, so this returns null instead
            // of indexing.
            get { return binDetail.Position >= 0 && binDetail.Position < binDetail.Count ? (DataRowView)binDetail[binDetail.Position] : null; }
        }

        /// <summary>
        /// 检索在用的营业员，编号从头匹配、姓名任意位置匹配
        /// </summary>
        private void BindData()
        {
            SqlParameterList pList = new SqlParameterList();
            // Example: the key "01" matches the code "0123" but not "1012", while names match
            // anywhere. An empty key becomes '%' and lists every active employee.
            pList.Add("@Key", SqlDbType.NVarChar, 50, txtKey.Text.Trim());
            string strSql = @"SELECT EmID, emzdm, emmc FROM Employee 
                        WHERE (emisuse = 1) and (emzdm like @Key + '%' or emmc like '%' + @Key + '%') ORDER BY emzdm";
            // Each call runs a new query and replaces the whole list.
            binDetail.DataSource = DataHelperLocal.GetDataTable(strSql, pList.Get_List());
        }

        private void frmSelEmployee_Load(object sender, EventArgs e)
        {
            if (SysVar.sSysStyle == 3) SysClass.SetFormColorType(this);
            BindData();
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtKey.Focus();
        }

        //确定
        public override void DoOK()
        {
            // This guards against an empty search result, where CurrentRow is null.
            if (CurrentRow == null)
            {
                MessageBox.Show("没有可选择的营业员！", "提示");
                txtKey.Focus();
                return;
            }
            // FItemID keeps its value of 0 unless a row is confirmed here.
            FItemID = CommFunc.ConvertDBNullToInt32(CurrentRow["EmID"]);
            this.DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void txtKey_TextChanged(object sender, EventArgs e)
        {
            BindData();
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    binDetail.MovePrevious();
                    // Marking the key as handled stops the arrow from also moving the text caret.
                    e.Handled = true;
                    break;
                case Keys.Down:
                    binDetail.MoveNext();
                    e.Handled = true;
                    break;
            }
        }

        private void gridList_DoubleClick(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void gridList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                this.DoOK();
            }
        }
    }
}
