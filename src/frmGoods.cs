/*
 * Lets the user pick one goods item. On load it builds a category tree and fills the grid with
 * shop goods from the local database, then narrows the rows as the key box changes. BindData
 * reloads dtGoods, limited to a category when one is chosen in the tree, and binds it.
 * getDataFiler copies the matching rows of dtGoods into a new table and rebinds, so each filter
 * starts from the last full load. Selecting a row copies its hidden FItemID into txtResult, and
 * btnOK closes with DialogResult.OK only when that box holds a value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

using LitJson;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;  //引用

using System.Threading;
using System.Windows.Forms; 
using BaseLib;
using System.Data.SqlClient;
 

namespace POS
{
    public partial class frmGoods : BaseLib.BaseForm
    {
        private Thread Run;
        private Thread Wait;

        Loading.OpaqueCommand cmd = new Loading.OpaqueCommand();//全局的方法类
        /// <summary>
        /// Running sets this to Finish or Error, Waiting polls it, and frmGoods_FormClosing refuses
        /// to close the form while it equals Running.
        /// </summary>
        private sysEnum.enumRunning runState = sysEnum.enumRunning.None;

        /// <summary>
        /// 禁用、启用控件
        /// </summary>
        List<Control> stateControls = new List<Control>();

        /// <summary>
        /// 交易号
        /// </summary>
        public string TransactionID = "";//交易唯一号
        /// <summary>
        /// Emptied at the start of Running.
        /// </summary>
        Dictionary<string, object> info = new Dictionary<string, object>();


        /// <summary>
        /// Category rows whose FItemID, FName and ParentID columns drive the tree builders.
        /// </summary>
        DataTable dtTree = null;
        /// <summary>
        /// Last full result of BindData; every key filter starts from this table, not from what the
        /// grid shows.
        /// </summary>
        DataTable dtGoods = null;
        public frmGoods()
        {
            
            InitializeComponent();
            // Columns bind only through their DataPropertyName, so extra query columns such as
            // prpym are never shown.
            this.gridList.AutoGenerateColumns = false;
        }

        /// <summary>
        /// 检索数据
        /// </summary>
        /// <param name="sGoodsClassID"></param>
        private void BindData(string sGoodsClassID)
        {            
            // First statement of one batch: copies usable goods (isuse above 0 and not 3) with
            // their category and unit fields into the temp table #DATA, keeping rows whose
            // goodsScope contains 'shop' or the user's store id; quotes in the store id are
            // doubled so it stays inside the literal.
            string strSql = "SELECT dbo.ProductK.*, dbo.ProductLb.lb_zdm AS lb_zdm, dbo.ProductLb.lb_mc AS lb_mc, \r\n                          dbo.ProductLb.lb_jb AS lb_jb, dbo.ProductLb.lb_fl AS lb_fl, \r\n                          dbo.ProductUnit.UnitName AS UnitName\r\n                          INTO #DATA FROM dbo.ProductK INNER JOIN\r\n                          dbo.ProductLb ON dbo.ProductK.prlbID = dbo.ProductLb.LB_ID INNER JOIN\r\n                          dbo.ProductUnit ON dbo.ProductK.UnitID = dbo.ProductUnit.FUnitID \r\n                          where (dbo.ProductK.isuse > 0) and (dbo.ProductK.isuse <> 3) and (dbo.ProductK.goodsScope='shop' or dbo.ProductK.goodsScope like'%shop%' or dbo.ProductK.goodsScope like'%" + SysVar.userStoreId.ToString().Replace("'", "''") + "%' )";
            long classId;
            // Only an id that parses as a long narrows the query, so only digits reach the SQL
            // text; an empty or non-numeric tag loads every category.
            if (sGoodsClassID != "" && long.TryParse(sGoodsClassID, out classId))
            {
                strSql = strSql + " and (ProductLb.lb_id in (select FItemID From f_GetGoodsClass(" + classId.ToString() + ")))"; 
            }

            // Replaces retail price lsj with the newest active price adjustment for this stock:
            // the inner query takes MAX(MEntryID) per item among rows in state 1, mode null or 0,
            // with today inside the start and end dates. Items with no such adjustment keep their
            // ProductK price.
            strSql = strSql + "Update #Data set lsj = b.VSPMx_ndj\r\n                FROM #Data INNER JOIN\r\n                (SELECT MFitemID, VSPMx_ndj, VSP_stid\r\n                FROM dbo.SalesPriceAdjust INNER JOIN\r\n\t\t        (SELECT MAX(MEntryID) AS MEntryID FROM dbo.SalesPriceAdjust AS a\r\n\t\t        WHERE (VSPAdjustMode is null or VSPAdjustMode = 0) and (VSPstate = 1) AND (VSP_StarDt <= GETDATE()) AND (VSP_EndDt >= GETDATE()) \r\n\t\t        AND (VSP_stid = " + SysVar.iStockID.ToString() + ") group by MFitemID, VSP_stid) AS b ON \r\n\t\t        dbo.SalesPriceAdjust.MEntryID = b.MEntryID\r\n                WHERE (VSPstate = 1) and (VSP_StarDt <= GETDATE()) AND (VSP_EndDt >= GETDATE()) AND (VSP_stid = " + SysVar.iStockID.ToString() + ")) AS b ON #Data.FItemID = b.MFitemID";
            // The same pattern fills vipdj from type 3 promotions. The batch then returns the rows
            // ordered by Fnumber and drops #Data; everything runs as one batch because a temp
            // table exists only for the session that made it.
            strSql = strSql + " Update #Data set vipdj = b.mSp_Price\r\n                FROM #Data INNER JOIN\r\n                (SELECT MFitemID, mSp_Price, mStID\r\n                FROM SalesPromotion INNER JOIN\r\n\t\t        (SELECT MAX(MEntryID) AS MEntryID FROM SalesPromotion AS a\r\n\t\t        WHERE (mSPtype = 3) and (mState = 1) AND (mTime_Begin <= GETDATE()) AND (mTime_End >= GETDATE()) \r\n\t\t        AND (mStID = " + SysVar.iStockID.ToString() + ") group by MFitemID, mStID) AS b ON \r\n\t\t        SalesPromotion.MEntryID = b.MEntryID\r\n                WHERE (mSPtype = 3) and (mState = 1) and (mTime_Begin <= GETDATE()) AND (mTime_End >= GETDATE()) \r\n                AND (mStID = " + SysVar.iStockID.ToString() + ")) AS b ON #Data.FItemID = b.MFitemID\r\n                select * from #Data order by Fnumber drop table #Data ";

            dtGoods = DataHelperLocal.GetDataTable(strSql);
            // The query runs on the calling thread, and the binding is passed through Invoke so
            // the grid is changed on the UI thread.
            this.Invoke(new MethodInvoker(() => { binDetail.DataSource = dtGoods; }));
        }
        /// <summary>
        /// 树 初始化
        /// </summary>
        void tree_dataBind()
        {
            // Root categories are the rows with ParentID -1; with none, the tree stays empty.
            DataRow[] FTypes = dtTree.Select("ParentID=-1", "ParentID ASC", DataViewRowState.CurrentRows);
            if (FTypes.Length == 0)
                return;
            try
            {
                TreeNode m_TreeNode = null;//初始节点
                foreach (DataRow astype in FTypes)
                {
                    //添加节点
                    m_TreeNode = treeView1.Nodes.Add(astype["FName"].ToString());
                    // The Tag holds the FItemID as a string: CreateTreeNode puts it into its child
                    // filter, and treeView1_AfterSelect passes it to BindData.
                    m_TreeNode.Tag = astype["FItemID"].ToString();
                    //加载下级节点
                    CreateTreeNode(ref m_TreeNode);

                }
            }
            catch (Exception e)
            {
                // An error stops the build, and the nodes added before it stay in the tree.
                MessageBox.Show("错误信息：" + e.Message);
            }

        }

        private void CreateTreeNode(ref TreeNode tnParent)
        {
            // The Tag goes into the filter without quotes, so "ParentID = 12" compares as a
            // number. Recursion stops at a node that has no child rows.
            DataRow[] FNodes = dtTree.Select(string.Format("ParentID = {0}", tnParent.Tag), "ParentID ASC", DataViewRowState.CurrentRows);
            if (FNodes.Length == 0)
                return;
            TreeNode m_TreeNode = null;//初始节点 
            foreach (DataRow astype in FNodes)
            {
                //添加节点
                m_TreeNode = tnParent.Nodes.Add(astype["FName"].ToString());

                // Child nodes show image 0 normally and image 1 when selected; roots use the
                // tree's defaults.
                m_TreeNode.ImageIndex = 0;
                m_TreeNode.SelectedImageIndex = 1;

                m_TreeNode.Tag = astype["FItemID"].ToString();
                //加载下级节点
                CreateTreeNode(ref m_TreeNode);
            }
        }  

        //按键盘时，自动查询
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter reloads every goods row with no category limit.
                BindData("");
            }
        }

        private void frmGoods_Load(object sender, EventArgs e)
        {
            if (SysVar.sSysStyle == 3)
            {
                DataGridViewCellStyle dgvcs = new DataGridViewCellStyle();
                dgvcs.ForeColor = System.Drawing.Color.FromArgb(0, 102, 153);
                foreach (DataGridViewColumn dgvc in this.gridList.Columns)
                {
                    dgvc.HeaderCell.Style = dgvcs;
                }
                // Without this, visual styles override the custom header colour set above.
                this.gridList.EnableHeadersVisualStyles = false;

                //控件样式(颜色)
                SysClass.SetFormColorType(this);
            }
            // Rows with a null ParentID are left out. The tree is built before the goods load.
            dtTree = DataHelperLocal.GetDataTable("select * from f_GetProductLbTree(0) where ParentID is not Null");
            tree_dataBind();
            BindData("");

            // These two panels are the controls that setStateControls and otherSetStateControls
            // toggle.
            stateControls.Add(pnlTool);
            stateControls.Add(pnlMain);
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            // A caller can fill the public txtKey before showing the form; the filter is then
            // applied as soon as the form appears.
            if (txtKey.Text != "")
            {
                getDataFiler();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void btnFiler_Click(object sender, EventArgs e)
        {
            // Drops any tree category by reloading all goods, then reapplies the key.
            BindData(""); 
            getDataFiler();
        }

        /// <summary>
        /// Escapes text for a DataColumn LIKE literal: wildcards and brackets are wrapped in
        /// brackets so they match literally, and a quote is doubled. Example: 5%[a' becomes
        /// 5[%][[]a''.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        public void getDataFiler()
        {
            // Nothing is bound before the first load, so there is nothing to filter.
            if (binDetail.DataSource == null)
                return;

            // Built from dtGoods, so each keystroke filters the full load rather than the previous
            // result.
            DataView dv = new DataView(dtGoods);

            string key = EscapeLikeValue(txtKey.Text);
            // Code and barcode match by prefix, while name and prpym match anywhere. For key "ab":
            // FNumber like 'ab%' or prtm like 'ab%' or prmc like '%ab%' or prpym like '%ab%'.
            string filter = "FNumber like '" + key + "%' or prtm like '" + key + "%' or prmc like '%" + key + "%' or prpym like '%" + key + "%'";

            dv.RowFilter = filter;
            dv.RowStateFilter = DataViewRowState.OriginalRows;  //这个属性实现过滤行		

            // ToTable copies the matches into a new table and leaves dtGoods untouched.
            DataTable dt = dv.ToTable();
            this.Invoke(new MethodInvoker(() => { binDetail.DataSource = dt; }));
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Each selection reloads from the database for that category; the key filter is not
            // reapplied here.
            string sGoodsClassID = treeView1.SelectedNode.Tag.ToString();
            BindData(sGoodsClassID);
        }

        /// <summary>
        /// KeyPreview is on, so these keys work from any control: 27 is Esc, 114 is F3, 115 is F4
        /// and 116 is F5, matching the button captions. F4 and F5 are marked handled so the key
        /// box does not run them a second time.
        /// </summary>
        private void frmGoods_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.Escape:    // ESC
                    this.Close();
                    break;
                case (int)Keys.F3:   ///筛选
                    txtKey.Focus();
                    break;
                case (int)Keys.F4:
                    btnFiler_Click(null, null);
                    e.Handled = true;
                    break;
                case (int)Keys.F5:   // F5 
                    btnOK_Click(null, null);
                    e.Handled = true;
                    break;
            }
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.Return:
                    // Enter moves focus to the OK button instead of confirming. Up and Down move
                    // the binding's current row, so the user can browse the grid while typing.
                    btnOK.Focus();
                    break;
                case (int)Keys.Up:    // 上
                    binDetail.MovePrevious();
                    break;
                case (int)Keys.Down:    // 下
                    binDetail.MoveNext();
                    break;
                case (int)Keys.F4:
                    btnFiler_Click(null, null);
                    break; 
                case (int)Keys.F5:   // F5
                    btnOK_Click(null, null);
                    break;
            }
        }

        private void gridStore_DoubleClick(object sender, EventArgs e)
        {
            // Counts dtGoods, the full load, not the filtered rows shown in the grid.
            if (dtGoods.Rows.Count < 1)
                return;
            this.btnOK_Click(null, null);
        }


        /// <summary>
        /// 设置需要禁用的控件状态(false则禁用，true则启用)
        /// </summary>
        /// <param name="_Enabled"></param>
        private void setStateControls(bool _Enabled)
        {
            // Sets Enabled directly, so it must be called on the UI thread.
            foreach (Control c in stateControls)
            {
                c.Enabled = _Enabled;
            }
        }
        /// <summary>
        /// 其它需要修改的控件状态(false则禁用，true则启用)
        /// </summary>
        /// <param name="_Enabled"></param>
        private void otherSetStateControls(bool _Enabled)
        {
            foreach (Control item in stateControls)
            {
                // Each change goes through the control's Invoke, so this can be called from any
                // thread, as Running and Waiting do.
                item.Invoke(new MethodInvoker(() => { item.Enabled = _Enabled; }));
            }
        }
        private void Waiting()
        {
            // Polls once a second until the form is disposed or runState reaches Finish or Error.
            // It then hides the overlay, reloads through btnFiler_Click and re-enables the panels,
            // using Invoke for each UI step.
            while (true)
            {
                if (this.IsDisposed)
                    return;

                if (runState == sysEnum.enumRunning.Finish || runState == sysEnum.enumRunning.Error)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        HideOpaqueLayer();
                    }));
                    this.Invoke(new MethodInvoker(() => this.btnFiler_Click(null, null)));
                    otherSetStateControls(true);
                    break;
                }
                Thread.Sleep(1000);
            }
        }
        private void HideOpaqueLayer()
        {
            cmd.HideOpaqueLayer();
        }
        private void Running(object o)
        {
            Dictionary<string, string> _startInfo = o as Dictionary<string, string>; 
             
            // The panels stay disabled until Waiting sees the final state and enables them again.
            otherSetStateControls(false);
            info.Clear();

            try
            {
                frmDataExchange exdata = new frmDataExchange();
                MessageBox.Show("下载完成！", "提示：");
                // Success sets Finish and any exception sets Error; both end the loop in Waiting.
                runState = sysEnum.enumRunning.Finish;

            }
            catch
            {
                runState = sysEnum.enumRunning.Error;
            }
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            // txtResult is filled only by a grid selection change, so both checks are needed
            // before closing with OK.
            if (gridList.Rows.Count == 0 || this.txtResult.Text == "")
            {
                MessageBox.Show("没有可选择的记录！");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();

        }        

        private void gridStore_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // With no current row this throws, and the empty catch leaves txtResult with its
                // previous value.
                int curRow = gridList.CurrentRow.Index;
                this.txtResult.Text = gridList.Rows[curRow].Cells["FItemID"].Value.ToString();
            }
            catch
            {

            }
        }

        private void gridList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marked handled so the grid does not also move to the next row.
                e.Handled = true;
                if (dtGoods.Rows.Count < 1)
                    return;
                this.btnOK.Focus();
            }
        }

        private void txtKey_TextChanged(object sender, EventArgs e)
        {
            getDataFiler();
        }

        private void frmGoods_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (runState == sysEnum.enumRunning.Running)
            {
                // Closing is refused while runState is Running.
                e.Cancel = true;
            }
        }
    }
}
