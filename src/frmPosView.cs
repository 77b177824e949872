/*
 * Shows a point-of-sale transaction query window with seven tabbed grids: sale lines, daily totals
 * per employee and per cashier, shift summaries, payments, member top-ups and a receipt list. Each
 * grid is filled from the local database by its own Bind method, and every Bind method reads the
 * shared filter controls on the top panel. btnRefresh_Click runs all seven binds, and the
 * constructor calls it once after it has set up the grid columns and the expand/collapse handlers.
 * Entering a cell in the sale-line grid runs SetbtnRef, which decides whether the refund button
 * shows and stores the row in _currentSelectedRow. btn_ref_Click reads that row to request a bank
 * refund and, on success, writes a negative return receipt through SaveRefOrder or FullOrderRef.
 * Other actions export every grid to a workbook, open a shift editor, reset upload flags and
 * re-check shift data against a remote source.
 */
using BaseLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace POS
{
    /// <summary>
    /// Derives from BaseForm. Apart from the designer controls, the only state it keeps is
    /// _currentSelectedRow. Every query goes through DataHelperLocal, except in setCheckbill, which
    /// also reads remote tables.
    /// </summary>
    public class frmPosView : BaseForm
    {
        /// <summary>
        /// Row of gridPos that SetbtnRef stores only when SysVar.mbPay_type is 10. btn_ref_Click
        /// reads its PBillNo, g1KInterID, PRealAmount, PPOSTime, mFActualAmount, prtm, prmc and
        /// MEntryID cells, so SetbtnRef must have set it before the refund button can be used.
        /// </summary>
        private DataGridViewRow _currentSelectedRow;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.DateTimePicker dt2;
        private System.Windows.Forms.DateTimePicker dt1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tctlData;
        private System.Windows.Forms.TabPage tpgView;
        private System.Windows.Forms.DataGridView gridPos;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tpgEmployee;
        private System.Windows.Forms.DataGridView gridEmployee;
        private System.Windows.Forms.TabPage tpgHandlers;
        private System.Windows.Forms.DataGridView gridHandler;
        private System.Windows.Forms.TextBox txtBillNo;
        private System.Windows.Forms.Label lblBillNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboSeller;
        private System.Windows.Forms.DataGridViewTextBoxColumn G3销售日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn G3营业员编码;
        private System.Windows.Forms.DataGridViewTextBoxColumn G3营业员姓名;
        private System.Windows.Forms.DataGridViewTextBoxColumn G3数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn G3应收金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn G3实收金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn FDisAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn G3折扣金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4销售日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4收银员编码;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4收银员姓名;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4应收金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4实收金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn G3FDisAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4折扣金额;
        private System.Windows.Forms.TabPage tpgClass;
        private System.Windows.Forms.DataGridView gridClass;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem;
        private System.Windows.Forms.CheckBox chb_UnUpload;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// This control is a drop-down list of three items, not a check box. The Bind methods turn
        /// its SelectedIndex into the mPrA_ID filter.
        /// </summary>
        private System.Windows.Forms.ComboBox chb_mPrA_ID;
        private System.Windows.Forms.TextBox txtClassBillNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFNumber;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtlb_zdm;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tpgPosPay;
        private System.Windows.Forms.DataGridView gridPosPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn mCaption;
        private System.Windows.Forms.DataGridViewTextBoxColumn POS_PayJe;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn POS_CardNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn POS_Trace;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.ComboBox cmb_PayType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txt_Members;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chb_ShowMbs;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView gridVIPSpareJe;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        private System.Windows.Forms.DataGridViewTextBoxColumn emzdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn emmc;
        private System.Windows.Forms.Button btn_checkbill;
        private System.Windows.Forms.TabPage tpg_BillList;
        private System.Windows.Forms.DataGridView gridPosBillList;
        private System.Windows.Forms.Button btn_ref;
        private System.Windows.Forms.DataGridViewTextBoxColumn FIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardNo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName1;
        private System.Windows.Forms.DataGridViewTextBoxColumn emmc1;
        private System.Windows.Forms.DataGridViewTextBoxColumn hamc1;
        private System.Windows.Forms.CheckBox chkGift;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClassBillNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn FBillcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4hazdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4hamc;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4FAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4FRealAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4FDisAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn G4FRedeceAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn FClassName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FBillCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeginTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClassDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn FBoxBeginAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn FBoxEndAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn FVIPSpareAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn stbm;
        private System.Windows.Forms.DataGridViewTextBoxColumn stmc;
        private System.Windows.Forms.DataGridViewTextBoxColumn FInterfaceNo;
        /// <summary>
        /// Hidden column holding the receipt header KInterID. SetbtnRef, ToolStripMenuItem_Click
        /// and btn_ref_Click look it up by this column name, while the query column it binds to is
        /// called KInterID.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn g1KInterID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dClassBillNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn PPOSTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn FNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn prtm;
        private System.Windows.Forms.DataGridViewTextBoxColumn prmc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ggxh;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFActualPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn gift;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFActualAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFDiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PBillNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFDisAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFReduceAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn stmc1;
        private System.Windows.Forms.DataGridViewTextBoxColumn hazdm;
        private System.Windows.Forms.DataGridViewTextBoxColumn hamc;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn VIP_Integral;
        private System.Windows.Forms.DataGridViewTextBoxColumn PAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PRealAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PDisAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PReduceAmount;
        private System.Windows.Forms.DataGridViewCheckBoxColumn K_UpBz;
        private System.Windows.Forms.DataGridViewTextBoxColumn MEntryID;
        /// <summary>
        /// Hidden column. SetbtnRef treats the value -1 as a return line and hides the refund
        /// button for it.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn mFPOSType;
        /// <summary>
        /// Hidden column. At bind time, rows with 199 become expandable parents and rows with 99
        /// are hidden.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn mFPromType;
        /// <summary>
        /// Hidden column. A child row's sourceRowId is compared with a parent's rowId to decide
        /// which rows a click on the parent shows or hides.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn sourceRowId;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowId;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the designer controls, then finishes setting up the grids before the first
        /// refresh. The refresh at the end must come after ExpandCol and the two handlers exist;
        /// otherwise the first bind would leave parent rows without their + markers and child rows
        /// visible.
        /// </summary>
        public frmPosView()
        {
            InitializeComponent();
            // Selects the first of the three items. Index 0 makes every Bind method skip the
            // mPrA_ID filter.
            chb_mPrA_ID.SelectedIndex = 0;

            // Builds a right-aligned style with a four-decimal format, so 2.5 shows as 2.5000. It
            // replaces the designer styles on these columns, including the #0.00## format the
            // designer set on the amount columns.
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            style.Format = "0.0000";
            this.gridPos.Columns["mFPrice"].DefaultCellStyle = style;
            this.gridPos.Columns["mFActualPrice"].DefaultCellStyle = style;
            this.gridPos.Columns["mFQty"].DefaultCellStyle = style;
            this.gridPos.Columns["mFDiscount"].DefaultCellStyle = style;
            this.gridPos.Columns["mFActualAmount"].DefaultCellStyle = style;
            this.gridEmployee.Columns["G3数量"].DefaultCellStyle = style;
            this.gridEmployee.Columns["G3应收金额"].DefaultCellStyle = style;
            this.gridEmployee.Columns["G3实收金额"].DefaultCellStyle = style;
            this.gridEmployee.Columns["G3折扣金额"].DefaultCellStyle = style;
            this.gridHandler.Columns["G4数量"].DefaultCellStyle = style;
            this.gridHandler.Columns["G4应收金额"].DefaultCellStyle = style;
            this.gridHandler.Columns["G4实收金额"].DefaultCellStyle = style;
            this.gridHandler.Columns["G4折扣金额"].DefaultCellStyle = style;
            // Fills the cashier and payment type boxes before the first refresh, because the Bind
            // methods call SelectedValue.ToString() on them.
            SetSeller();

            //防止自动生成列
            this.gridPos.AutoGenerateColumns = false;
            // With auto-generation off, only the designer columns show data, matched by
            // DataPropertyName. Query columns such as lb_mc or lsj, which have no designer column,
            // stay out of these four grids. The other grids keep auto-generation on.
            this.gridPosPay.AutoGenerateColumns = false;
            this.gridVIPSpareJe.AutoGenerateColumns = false;
            this.gridPosBillList.AutoGenerateColumns = false;
            // Button column placed at index 0 that shows + or - on parent rows. It has no
            // DataPropertyName, so only GridPos_DataBindingComplete and GridPos_CellClick set its
            // value.
            DataGridViewButtonColumn col = new DataGridViewButtonColumn();
            col.Name = "ExpandCol";
            col.HeaderText = "";
            col.Width = 30;
            this.gridPos.Columns.Insert(0, col);
            // These handlers are attached in code rather than in the designer because both need
            // the ExpandCol column added just above.
            this.gridPos.DataBindingComplete += GridPos_DataBindingComplete;
            this.gridPos.CellClick += GridPos_CellClick;

            // Loads all tabs once with the pickers' default dates. The handler ignores its null
            // sender and arguments.
            btnRefresh_Click(null, null);
        }

        /// <summary>
        /// Toggles a 199 parent row between collapsed and expanded, and shows or hides every row
        /// whose sourceRowId equals the parent's rowId. Row.Tag holds the expanded flag that
        /// GridPos_DataBindingComplete set to false. Example: a collapsed parent with rowId 57 (Tag
        /// false) gets -, its Tag becomes true, and each row with sourceRowId 57 becomes visible
        /// with a 20-pixel left indent. A second click reverses this.
        /// </summary>
        private void GridPos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores clicks outside the button column, and clicks on the header row, which has
            // RowIndex -1.
            if (e.ColumnIndex != gridPos.Columns["ExpandCol"].Index || e.RowIndex < 0) return;

            DataGridViewRow clickedRow = gridPos.Rows[e.RowIndex];
            if (clickedRow.IsNewRow) return;

            int promType = 0;
            // When the promotion type is DBNull or does not parse, promType stays 0, and the 199
            // check below then ignores the row.
            if (clickedRow.Cells["mFPromType"] != null && !clickedRow.Cells["mFPromType"].Value.Equals(DBNull.Value))
            {
                int.TryParse(clickedRow.Cells["mFPromType"].Value.ToString(), out promType);
            }

            // 如果不是父行（199），则不处理
            if (promType != 199) return;

            // 切换展开状态
            bool isExpanded = (bool)clickedRow.Tag;
            // isExpanded is the state before the click. An expanded row goes back to + and a
            // collapsed row gets -.
            clickedRow.Cells["ExpandCol"].Value = isExpanded ? "+" : "-";
            clickedRow.Tag = !isExpanded;

            // 获取父行的 rowId
            long parentRowId = 0;
            // Reads the parent's own rowId, which the child rows carry in their sourceRowId.
            if (clickedRow.Cells["rowId"] != null && !clickedRow.Cells["rowId"].Value.Equals(DBNull.Value))
            {
                long.TryParse(clickedRow.Cells["rowId"].Value.ToString(), out parentRowId);
            }
            // If no positive rowId is found, the row's grid index is used as the match key
            // instead, so child rows would then have to carry that index in sourceRowId.
            if (parentRowId <= 0) parentRowId = e.RowIndex; // fallback

            // 遍历所有行，找 sourceRowId 匹配的子行
            foreach (DataGridViewRow row in gridPos.Rows)
            {
                // The loop scans every row on each click, so the cost grows with the number of
                // rows in the grid.
                if (row.IsNewRow) continue;

                long childSourceRowId = 0;
                if (row.Cells["sourceRowId"] != null && !row.Cells["sourceRowId"].Value.Equals(DBNull.Value))
                {
                    long.TryParse(row.Cells["sourceRowId"].Value.ToString(), out childSourceRowId);
                }

                // Only exact matches are toggled. Rows whose sourceRowId is empty or does not
                // parse read as 0, and a parent id taken from rowId is always above 0.
                if (childSourceRowId == parentRowId)
                {
                    // 切换显示状态
                    row.Visible = !isExpanded;

                    // 添加缩进
                    row.DefaultCellStyle.Padding = new Padding(20, 0, 0, 0);
                }
            }
        }
        /// <summary>
        /// Loads the cashier list (haID with trimmed code and name joined by |, so code A1 and name
        /// X show as A1|X) and the payment type list into two combo boxes. Each list starts with a
        /// blank row, whose SelectedValue is DBNull; DBNull.ToString() returns an empty string,
        /// which the Bind methods read as no filter.
        /// </summary>
        private void SetSeller()
        {
            string szSql = "select haID,RTRIM(hazdm) + '|' + RTRIM(hamc) em from Handlers";
            DataTable dt = DataHelperLocal.GetDataTable(szSql);

            // The blank row goes in at position 0 so that it is the item selected by default after
            // binding.
            dt.Rows.InsertAt(dt.NewRow(), 0);
            cboSeller.DataSource = dt;
            cboSeller.DisplayMember = "em";
            cboSeller.ValueMember = "haID";

            szSql = "select mpayid,mpayname from PayTypeInfo";
            // Same pattern as the cashier list: the blank first row stands for all payment types
            // in BindPosPay and BindVIPSpareJe.
            DataTable dtPt = DataHelperLocal.GetDataTable(szSql);
            dtPt.Rows.InsertAt(dtPt.NewRow(), 0);
            cmb_PayType.DataSource = dtPt;
            cmb_PayType.DisplayMember = "mpayname";
            cmb_PayType.ValueMember = "mpayid";
            
        }
        /// <summary>
        /// Fills the sale-line grid. It builds an AND clause from every non-empty filter, then
        /// places it into a query on receipt lines joined to receipt headers, shifts, cashiers,
        /// stores, members and products. The query is limited to PPOSDate between the two pickers,
        /// both compared as yyyy-MM-dd text. This is the only bind that applies the not-uploaded
        /// and gift filters.
        /// </summary>
        private void BindMaster()
        {
            string szSubsql = "";
            if (txtBillNo.Text != "")
            {
                // Prefix match: the text A12 keeps bills that start with A12. Single quotes are
                // doubled before the text goes into the literal.
                szSubsql += String.Format(" and k.PBillNo like '{0}%'", txtBillNo.Text.Replace("'", "''"));
            }
            if (txtClassBillNo.Text != "")
            {
                // The shift number must match exactly; the subquery maps it to shift ids in
                // Pr_PosClass.
                szSubsql += String.Format(" and k.mClassID in (select KinterID from Pr_PosClass where ClassBillNo = '{0}')", txtClassBillNo.Text.Replace("'", "''"));
            }
            // The blank first row gives an empty string, so no cashier filter is added. Otherwise
            // the haID value is inserted unquoted.
            if (cboSeller.SelectedValue.ToString() != "")
                szSubsql += String.Format(" and k.mczyID={0}", cboSeller.SelectedValue);
            // Keeps receipts whose K_UpBz is not 1. The extra format argument has no placeholder
            // and does not appear in the text.
            if (chb_UnUpload.Checked)
                szSubsql += String.Format(" and k.K_UpBz <> 1", cboSeller.SelectedValue);
            // Index 1 filters on mPrA_ID = 0, index 2 on mPrA_ID = 1, and index 0 adds nothing.
            if (chb_mPrA_ID.SelectedIndex > 0)
                szSubsql += String.Format(" and b.mPrA_ID={0}", chb_mPrA_ID.SelectedIndex == 1 ? 0 : 1);

            if (txtFNumber.Text != "")
            {
                // One text box searches three ways: FNumber equal to the text, prtm equal to the
                // text, or prmc containing it.
                szSubsql += String.Format(" and (b.FNumber = '{0}' or b.prtm = '{0}' or b.prmc like '%{0}%')", txtFNumber.Text.Replace("'", "''"));
            }
            if (txtlb_zdm.Text != "")
            {
                // Category filter on the category's lb_zdm, matched exactly.
                szSubsql += String.Format(" and c.lb_zdm = '{0}'", txtlb_zdm.Text.Replace("'", "''"));
            }
            if (chb_ShowMbs.Checked)
            {
                // Keeps only receipts that carry a member id above zero.
                szSubsql += String.Format(" and k.mVIP_ID > 0");
            }
            if (txt_Members.Text != "")
            {
                szSubsql += String.Format(" and v.CardNo = '{0}'", txt_Members.Text.Replace("'", "''"));
            }
            if (chkGift.Checked)
            {
                // The gift box keeps lines whose mFActualAmount is 0, while the query's gift
                // column tests mFActualPrice = 0, so the two can differ for a line.
                szSubsql += String.Format(" and a.mFActualAmount = 0");
            }
            string szSql;
            //日期时间选择格式全部改为yyyy-MM-dd
            szSql = @"SELECT k.KInterID,b.FNumber, b.prmc, b.prtm, c.lb_mc, b.ggxh, d.UnitName, b.lsj, k.PBillNo, 
                          k.PPOSDate, a.mFQty, a.mFPrice, a.mFDiscount, a.mFDisAmount, a.mFActualPrice, 
                          a.mFAmount, a.mFActualAmount, a.mFReduceAmount, k.PPOSTime, s.stmc, s.stbm, 
                          v.CardNo, v.UserName, v.Telephone, h.hamc, h.hazdm, k.PAmount, 
                          k.PRealAmount, k.PDisAmount, k.PReduceAmount, k.VIP_Integral,k.K_UpBz,p.ClassBillNo, a.MEntryID,a.mFPOSType,k.mobile,k.vipName,
                      CASE WHEN a.mFActualPrice = 0 THEN '是' ELSE '否' END AS gift,a.mFPromType,a.sourceRowId,a.rowId
                    FROM dbo.Pr_PosK k INNER JOIN
                          dbo.Pr_PosClass p ON k.mClassID = p.KinterID INNER JOIN
                          dbo.handlers h ON k.mczyID = h.haID INNER JOIN
                          dbo.Storage s ON k.PStID = s.stid LEFT OUTER JOIN
                          dbo.VIP_UserInfo v ON k.mVIP_ID = v.VIP_InterID RIGHT OUTER JOIN
                          dbo.Pr_PosMx a ON k.KInterID = a.MInterID LEFT OUTER JOIN
                          dbo.ProductLb c INNER JOIN
                          dbo.ProductK b ON c.LB_ID = b.prlbID INNER JOIN
                          dbo.ProductUnit d ON b.UnitID = d.FUnitID ON a.mFItemID = b.FItemID
                          where PPOSDate >= '" + dt1.Value.ToString("yyyy-MM-dd") + "' and PPOSDate <= '" + dt2.Value.ToString("yyyy-MM-dd") + "' {0}";
            // The dates were concatenated into the text first, so the only placeholder left is
            // {0}, which takes the filter clause.
            szSql = string.Format(szSql, szSubsql);
            DataTable dtMaster = DataHelperLocal.GetDataTable(szSql);
            // Setting DataSource raises DataBindingComplete with Reset, and that is when
            // GridPos_DataBindingComplete marks the parent and child rows.
            this.gridPos.DataSource = dtMaster;
            gridPos.Refresh();
            // Processes pending window messages so the grid repaints before the remaining binds
            // run.
            Application.DoEvents();
        }
        #region
        /// <summary>
        /// Sets the collapsed starting state after each full rebind. Rows with 199 get + and Tag
        /// false; rows with 99 get an empty button and are hidden. All other rows keep a null Tag,
        /// which is why CellClick returns before it reads Tag for them.
        /// </summary>
        private void GridPos_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Only Reset means every row was recreated. Acting on other change types would hide
            // again rows the user had already expanded.
            if (e.ListChangedType != ListChangedType.Reset)
                return;

            foreach (DataGridViewRow row in gridPos.Rows)
            {
                if (row.IsNewRow) continue;

                int promType = 0;
                if (row.Cells["mFPromType"] != null && !row.Cells["mFPromType"].Value.Equals(DBNull.Value))
                {
                    int.TryParse(row.Cells["mFPromType"].Value.ToString(), out promType);
                }

                if (promType == 199)
                {
                    row.Cells["ExpandCol"].Value = "+";
                    row.Tag = false; // 初始折叠
                }
                else if (promType == 99)
                {
                    row.Cells["ExpandCol"].Value = "";
                    row.Visible = false; // 初始折叠
                }
            }
            // Repaints the grid so the new + markers and hidden rows show at once.
            gridPos.Refresh();
        }


        #endregion
        #region 
        /// <summary>
        /// Decides whether the refund button shows for the row holding the current cell, and only
        /// when SysVar.mbPay_type is 10; otherwise the button keeps its current visibility and
        /// _currentSelectedRow is not set. The button shows only when all three hold: the line is
        /// not a return, no other line references its MEntryID in FSourceInterID, and its receipt
        /// has a payment with one of the listed ids.
        /// </summary>
        public void SetbtnRef()
        {
            if (SysVar.mbPay_type == 10)
            {
                // Stores the row for btn_ref_Click, which reads it after the user clicks the
                // button.
                _currentSelectedRow = this.gridPos.Rows[this.gridPos.CurrentCell.RowIndex];
                // mFPOSType must hold an integer here. The value -1 marks a return line, which
                // cannot be refunded again.
                int iPost = Convert.ToInt32(gridPos.Rows[this.gridPos.CurrentCell.RowIndex].Cells["mFPOSType"].Value.ToString());
                if (iPost == -1)//为退货单
                {
                    btn_ref.Visible = false;
                }
                else
                {
                    string szKInterId = gridPos.Rows[this.gridPos.CurrentCell.RowIndex].Cells["g1KInterID"].Value.ToString();
                    int entryId = Convert.ToInt32(gridPos.Rows[this.gridPos.CurrentCell.RowIndex].Cells["MEntryID"].Value.ToString());
                    int iRecordCount = 0;
                    // Counts lines that already point at this line through FSourceInterID. Both
                    // SaveRefOrder and FullOrderRef write that link, so each line can be refunded
                    // once.
                    string szSql = "select count(1) from Pr_PosMx where FSourceInterID= " + entryId;
                    //判断是否已有退货单生成
                    iRecordCount = Convert.ToInt32(DataHelperLocal.GetValue(szSql));
                    if (iRecordCount > 0)
                    {
                        btn_ref.Visible = false;
                    }
                    else
                    {
                        //判断付款方式是否为银联付款,退款按钮可用
                        szSql = "select count(1) from Pr_PosPay where MInterID= " + szKInterId + " and POS_PayID in(8,9,13)";
                        iRecordCount = Convert.ToInt32(DataHelperLocal.GetValue(szSql));
                        if (iRecordCount > 0)
                        {
                            btn_ref.Visible = true;
                        }
                        else
                        {
                            btn_ref.Visible = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region 
        /// <summary>
        /// Fills the employee tab with quantity and amount sums per employee code, name and sale
        /// day, ordered by day. FDisAmount is the sum of mFAmount minus mFActualAmount: lines of
        /// 10.00/8.00 and 5.00/5.00 give 2.00. The date range is applied to the date part of
        /// PPOSTime rather than to PPOSDate, and the not-uploaded and gift boxes are not used here.
        /// </summary>
        private void BindEmployee()
        {
            string szSubsql = "";
            if (txtBillNo.Text != "")
            {
                szSubsql += String.Format(" and Pr_PosK.PBillNo like '{0}%'", txtBillNo.Text.Replace("'", "''"));
            }
            if (txtClassBillNo.Text != "")
            {
                szSubsql += String.Format(" and Pr_PosK.mClassID in (select KinterID from Pr_PosClass where ClassBillNo = '{0}')", txtClassBillNo.Text.Replace("'", "''"));
            }

            // Same blank-row rule as BindMaster: an empty SelectedValue text means no cashier
            // filter.
            if (cboSeller.SelectedValue.ToString() != "")
                szSubsql += String.Format(" and Pr_PosK.mczyID={0}", cboSeller.SelectedValue);
            if (chb_mPrA_ID.SelectedIndex > 0)
                szSubsql += String.Format(" and ProductK.mPrA_ID={0}", chb_mPrA_ID.SelectedIndex == 1 ? 0 : 1);

            if (txtFNumber.Text != "")
            {
                szSubsql += String.Format(" and (ProductK.FNumber = '{0}' or ProductK.prtm = '{0}' or ProductK.prmc like '%{0}%')", txtFNumber.Text.Replace("'", "''"));
            }
            if (txtlb_zdm.Text != "")
            {
                szSubsql += String.Format(" and ProductLb.lb_zdm = '{0}'", txtlb_zdm.Text.Replace("'", "''"));
            }
            if (chb_ShowMbs.Checked)
            {
                szSubsql += String.Format(" and Pr_PosK.mVIP_ID > 0");
            }
            if (txt_Members.Text != "")
            {
                szSubsql += String.Format(" and VIP_UserInfo.CardNo = '{0}'", txt_Members.Text.Replace("'", "''"));
            }
            // Always appended, so lines of promotion type 99 never count in the totals. Lines with
            // a NULL type count as 0 and are kept.
            szSubsql += "and isnull(Pr_PosMx.mFPromType,0)<>99";
            //日期时间选择格式全部改为yyyy-MM-dd
            string szSql = string.Format(@"
                SELECT Employee.emzdm, Employee.emmc, Pr_PosK.PPOSDate, 
                SUM(Pr_PosMx.mFQty) AS mFQty, SUM(Pr_PosMx.mFAmount) AS FAmount, SUM(Pr_PosMx.mFActualAmount) AS FActualAmount, 
                SUM(Pr_PosMx.mFReduceAmount) AS FReduceAmount,Sum(Pr_PosMx.mFAmount-Pr_PosMx.mFActualAmount) as FDisAmount
                FROM Pr_PosMx INNER JOIN 
                Pr_PosK ON Pr_PosK.KInterID = Pr_PosMx.MInterID LEFT OUTER JOIN 
                handlers ON handlers.haID = Pr_PosK.mczyID LEFT OUTER JOIN 
                Employee ON Pr_PosK.mywyID = Employee.EmID LEFT OUTER JOIN 
                VIP_UserInfo ON Pr_PosK.mVIP_ID = VIP_UserInfo.VIP_InterID LEFT OUTER JOIN  
                Storage ON Pr_PosK.PStID = Storage.stid LEFT OUTER JOIN 
                ProductK ON Pr_PosMx.mFItemID = ProductK.FItemID LEFT OUTER JOIN 
                ProductLb ON ProductLb.LB_ID = ProductK.prlbID LEFT OUTER JOIN  
                ProductUnit ON Pr_PosMx.mFUnitID = ProductUnit.FUnitID  
                WHERE (CONVERT(varchar(10),Pr_PosK.PPOSTime,120) >= CONVERT(varchar(10),'{0}',120) and CONVERT(varchar(10),Pr_PosK.PPOSTime,120) <= CONVERT(varchar(10),'{1}',120)) {2}
                GROUP BY Employee.emzdm, Employee.emmc, Pr_PosK.PPOSDate order by Pr_PosK.PPOSDate", dt1.Value.ToString("yyyy-MM-dd"), dt2.Value.ToString("yyyy-MM-dd"), szSubsql);
            // Employee rows are LEFT joined, so lines of receipts with no matching employee are
            // grouped under empty code and name.
            DataTable dtEmployee = DataHelperLocal.GetDataTable(szSql);
            this.gridEmployee.DataSource = dtEmployee;
        }
        #endregion

        #region 
        /// <summary>
        /// Fills the receipt list by grouping lines per receipt into a temporary table. Its
        /// IDENTITY column FIndex numbers the receipts 1, 2, 3 in KInterID order, and the same
        /// batch then selects the table and drops it. FDisAmount here is MAX of the header
        /// PDisAmount, because each group holds one header. The INNER JOIN to ProductK leaves out
        /// lines that have no product row.
        /// </summary>
        private void BindPosBillList()
        {
            string szSubsql = "";
            if (txtBillNo.Text != "")
            {
                szSubsql += String.Format(" and Pr_PosK.PBillNo like '{0}%'", txtBillNo.Text.Replace("'", "''"));
            }
            if (txtClassBillNo.Text != "")
            {
                szSubsql += String.Format(" and Pr_PosK.mClassID in (select KinterID from Pr_PosClass where ClassBillNo = '{0}')", txtClassBillNo.Text.Replace("'", "''"));
            }

            // The cashier filter works as in the other Bind methods.
            if (cboSeller.SelectedValue.ToString() != "")
                szSubsql += String.Format(" and Pr_PosK.mczyID={0}", cboSeller.SelectedValue);
            if (chb_mPrA_ID.SelectedIndex > 0)
                szSubsql += String.Format(" and ProductK.mPrA_ID={0}", chb_mPrA_ID.SelectedIndex == 1 ? 0 : 1);

            if (txtFNumber.Text != "")
            {
                szSubsql += String.Format(" and (ProductK.FNumber = '{0}' or ProductK.prtm = '{0}' or ProductK.prmc like '%{0}%')", txtFNumber.Text.Replace("'", "''"));
            }
            if (txtlb_zdm.Text != "")
            {
                szSubsql += String.Format(" and ProductLb.lb_zdm = '{0}'", txtlb_zdm.Text.Replace("'", "''"));
            }
            if (chb_ShowMbs.Checked)
            {
                szSubsql += String.Format(" and Pr_PosK.mVIP_ID > 0");
            }
            if (txt_Members.Text != "")
            {
                szSubsql += String.Format(" and VIP_UserInfo.CardNo = '{0}'", txt_Members.Text.Replace("'", "''"));
            }
            // As in the other summary tabs, lines of type 99 are left out of the sums.
            szSubsql += "and isnull(Pr_PosMx.mFPromType,0)<>99";
            //日期时间选择格式全部改为yyyy-MM-dd
            string szSql = string.Format(@"SELECT Identity(int,1,1) as FIndex,dbo.Employee.emzdm, dbo.Employee.emmc, dbo.Pr_PosK.PPOSDate, 
                    SUM(dbo.Pr_PosMx.mFQty) AS mFQty, SUM(dbo.Pr_PosMx.mFAmount) AS FAmount, SUM(dbo.Pr_PosMx.mFActualAmount) AS FActualAmount, 
                    SUM(dbo.Pr_PosMx.mFReduceAmount) AS FReduceAmount, MAX(dbo.Pr_PosK.PDisAmount) AS FDisAmount, dbo.Pr_PosK.PBillNo, 
	                dbo.handlers.hazdm, dbo.handlers.hamc, dbo.VIP_UserInfo.CardNo, dbo.VIP_UserInfo.UserName, dbo.Pr_PosClass.ClassBillNo, dbo.Pr_PosK.KInterID,dbo.Pr_PosK.mobile,dbo.Pr_PosK.vipName
                INTO #Data_BillList FROM dbo.Pr_PosMx INNER JOIN
	                dbo.Pr_PosK ON dbo.Pr_PosMx.MInterID = dbo.Pr_PosK.KInterID INNER JOIN
	                dbo.Pr_PosClass ON dbo.Pr_PosK.mClassID = dbo.Pr_PosClass.KInterID INNER JOIN
	                dbo.handlers ON dbo.Pr_PosK.mczyID = dbo.handlers.haID INNER JOIN
                    dbo.ProductK ON dbo.Pr_PosMx.mFItemID = dbo.ProductK.FItemID LEFT OUTER JOIN
	                dbo.VIP_UserInfo ON dbo.Pr_PosK.mVIP_ID = dbo.VIP_UserInfo.VIP_InterID LEFT OUTER JOIN
	                dbo.Employee ON dbo.Pr_PosK.mywyID = dbo.Employee.EmID 
                WHERE (CONVERT(varchar(10),Pr_PosK.PPOSTime,120) >= CONVERT(varchar(10),'{0}',120) and CONVERT(varchar(10),Pr_PosK.PPOSTime,120) <= CONVERT(varchar(10),'{1}',120)) {2}
                GROUP BY dbo.Employee.emzdm, dbo.Employee.emmc, dbo.Pr_PosK.PPOSDate, dbo.Pr_PosK.PBillNo, dbo.handlers.hazdm, 
                dbo.handlers.hamc, dbo.VIP_UserInfo.CardNo, dbo.VIP_UserInfo.UserName, dbo.Pr_PosClass.ClassBillNo, dbo.Pr_PosK.KInterID,dbo.Pr_PosK.mobile,dbo.Pr_PosK.vipName
                ORDER BY dbo.Pr_PosK.KInterID
                Select * from #Data_BillList Drop table #Data_BillList", dt1.Value.ToString("yyyy-MM-dd"), dt2.Value.ToString("yyyy-MM-dd"), szSubsql);
            // The data returned is the result of the batch's final SELECT on the temporary table.
            DataTable dtPosBillList = DataHelperLocal.GetDataTable(szSql);
            this.gridPosBillList.DataSource = dtPosBillList;
        }
        #endregion
        /// <summary>
        /// Rebinds all seven grids with the current filters, one query after another. The
        /// constructor calls it, and so does btn_ref_Click after a refund has been saved.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            BindMaster();
            BindEmployee();
            BindHandler();
            BindClassView();
            BindPosPay();
            BindVIPSpareJe();
            BindPosBillList();
        }

        /// <summary>
        /// Fills the payment tab with one row per payment record joined to its receipt and payment
        /// type, so a receipt paid two ways appears twice. PDisAmount is computed as PAmount minus
        /// PRealAmount rather than read from the header. Product, category and mPrA_ID filters are
        /// not applied here.
        /// </summary>
        private void BindPosPay()
        {
            string szSubsql = "";
            if (txtBillNo.Text != "")
            {
                szSubsql += String.Format(" and k.PBillNo like '{0}%'", txtBillNo.Text.Replace("'", "''"));
            }
            if (txtClassBillNo.Text != "")
            {
                szSubsql += String.Format(" and k.mClassID in (select KinterID from Pr_PosClass where ClassBillNo = '{0}')", txtClassBillNo.Text.Replace("'", "''"));
            }

            if (cboSeller.SelectedValue.ToString() != "")
                szSubsql += String.Format(" and k.mczyID={0}", cboSeller.SelectedValue);
            // Payment type filter, with the same blank-row rule as the cashier box. It is used
            // only here and in BindVIPSpareJe.
            if (cmb_PayType.SelectedValue.ToString() != "")
                szSubsql += String.Format(" and b.POS_PayID={0}", cmb_PayType.SelectedValue);
            if (chb_ShowMbs.Checked)
            {
                szSubsql += String.Format(" and k.mVIP_ID > 0");
            }
            if (txt_Members.Text != "")
            {
                szSubsql += String.Format(" and v.CardNo = '{0}'", txt_Members.Text.Replace("'", "''"));
            }

            string szSql = @"SELECT k.KInterID, k.PBillNo, k.PPOSDate, k.PPOSTime, s.stmc, s.stbm, v.CardNo, v.UserName, v.Telephone, h.hamc, h.hazdm, k.PAmount, k.PRealAmount, k.PAmount-k.PRealAmount as PDisAmount, 
                      k.PReduceAmount, k.VIP_Integral, k.K_UpBz, p.ClassBillNo, t.mpaylbmc, t.mCaption, b.POS_PayJe,b.POS_CardNo,b.POS_Trace
                        FROM dbo.Pr_PosK AS k INNER JOIN
                      dbo.Pr_PosClass AS p ON k.mClassID = p.KInterID INNER JOIN
                      dbo.handlers AS h ON k.mczyID = h.haID INNER JOIN
                      dbo.Storage AS s ON k.PStID = s.stid INNER JOIN
                      dbo.Pr_PosPay AS b ON k.KInterID = b.MInterID INNER JOIN
                      dbo.PayTypeInfo AS t ON b.POS_PayID = t.mpayid LEFT OUTER JOIN
                      dbo.VIP_UserInfo AS v ON k.mVIP_ID = v.VIP_InterID
                      where k.PPOSDate >= '" + dt1.Value.ToString("yyyy-MM-dd") + "' and k.PPOSDate <= '" + dt2.Value.ToString("yyyy-MM-dd") + "' {0}";

            // Fills {0} with the filter clause; the date range was already concatenated in.
            szSql = string.Format(szSql, szSubsql);
            DataTable dtPosPay = DataHelperLocal.GetDataTable(szSql);
            this.gridPosPay.DataSource = dtPosPay;
        }
        /// <summary>
        /// Fills the member top-up tab from VIP_SpareJe rows whose mDatatype is 1 or 3. The INNER
        /// JOINs to member, cashier, payment type and shift mean a row missing any of these is left
        /// out. The window runs from 00:00:01 on the first day to 23:59:59 on the last day, so a
        /// row stamped exactly at midnight on the first day falls outside it.
        /// </summary>
        private void BindVIPSpareJe()
        {
            string szSubsql = "";
            if (txtBillNo.Text != "")
            {
                // Bill number prefix filter, applied to this table's FBillNo.
                szSubsql += String.Format(" and a.FBillNo like '{0}%'", txtBillNo.Text.Replace("'", "''"));
            }
            if (txtClassBillNo.Text != "")
            {
                // The shift filter here uses FPosClassID, while the shift join below uses
                // mClassID.
                szSubsql += String.Format(" and a.FPosClassID in (select KinterID from Pr_PosClass where ClassBillNo = '{0}')", txtClassBillNo.Text.Replace("'", "''"));
            }

            if (cboSeller.SelectedValue.ToString() != "")
                szSubsql += String.Format(" and a.mHandlersID={0}", cboSeller.SelectedValue);
            if (cmb_PayType.SelectedValue.ToString() != "")
                szSubsql += String.Format(" and a.FPayTypeID={0}", cmb_PayType.SelectedValue);
            if (chb_ShowMbs.Checked)
            {
                szSubsql += String.Format(" and a.mVIPID > 0");
            }
            if (txt_Members.Text != "")
            {
                szSubsql += String.Format(" and v.CardNo = '{0}'", txt_Members.Text.Replace("'", "''"));
            }

            string szSql = @"SELECT a.FBillNo, a.mVIPSpareJe, a.mActualAmount, a.mDate, a.mDatatype, a.mSpace,h.hamc,  
                              h.hazdm, v.CardNo, v.UserName, p.mpayzdm, p.mCaption, c.ClassBillNo,e.emzdm,e.emmc
                        FROM VIP_SpareJe a INNER JOIN
                              VIP_UserInfo v ON a.mVIPID = v.VIP_InterID INNER JOIN
                              handlers h ON a.mHandlersID = h.haID INNER JOIN
                              PayTypeInfo p ON a.FPayTypeID = p.mpayid INNER JOIN
                              Pr_PosClass c ON a.mClassID = c.KInterID LEFT OUTER JOIN
                              Employee e ON v.FEmpID = e.EmID
                       where (a.mDatatype = 1 or a.mDatatype = 3) and a.mDate >= '" + dt1.Value.ToString("yyyy-MM-dd") + " 00:00:01' and a.mDate <= '" + dt2.Value.ToString("yyyy-MM-dd") + " 23:59:59' {0}";
            // Fills {0} with the filter clause built above.
            szSql = string.Format(szSql, szSubsql);
            DataTable dtVIPSpareJe = DataHelperLocal.GetDataTable(szSql);
            this.gridVIPSpareJe.DataSource = dtVIPSpareJe;
        }
        #region 
        /// <summary>
        /// Fills the cashier tab with the same sums and the same FDisAmount rule as BindEmployee,
        /// grouped by cashier code, name and sale day. The nested join keeps receipts with no
        /// matching cashier through the RIGHT OUTER JOIN. It joins ProductLb to ProductK first,
        /// then attaches the pair to each line by mFItemID.
        /// </summary>
        private void BindHandler()
        {
            string szSubsql = "";
            if (txtBillNo.Text != "")
            {
                szSubsql += String.Format(" and Pr_PosK.PBillNo like '{0}%'", txtBillNo.Text.Replace("'", "''"));
            }
            if (txtClassBillNo.Text != "")
            {
                szSubsql += String.Format(" and Pr_PosK.mClassID in (select KinterID from Pr_PosClass where ClassBillNo = '{0}')", txtClassBillNo.Text.Replace("'", "''"));
            }
            if (cboSeller.SelectedValue.ToString() != "")
                szSubsql += String.Format(" and Pr_PosK.mczyID={0}", cboSeller.SelectedValue);
            if (chb_mPrA_ID.SelectedIndex > 0)
                szSubsql += String.Format(" and ProductK.mPrA_ID={0}", chb_mPrA_ID.SelectedIndex == 1 ? 0 : 1);

            if (txtFNumber.Text != "")
            {
                szSubsql += String.Format("  and (ProductK.FNumber = '{0}' or ProductK.prtm = '{0}' or ProductK.prmc like '%{0}%')", txtFNumber.Text.Replace("'", "''"));
            }
            if (txtlb_zdm.Text != "")
            {
                szSubsql += String.Format(" and ProductLb.lb_zdm = '{0}'", txtlb_zdm.Text.Replace("'", "''"));
            }
            if (chb_ShowMbs.Checked)
            {
                szSubsql += String.Format(" and Pr_PosK.mVIP_ID > 0");
            }
            if (txt_Members.Text != "")
            {
                szSubsql += String.Format(" and VIP_UserInfo.CardNo = '{0}'", txt_Members.Text.Replace("'", "''"));
            }

            // Lines of type 99 are left out of these sums as well.
            szSubsql += "and isnull(Pr_PosMx.mFPromType,0)<>99";
            //日期时间选择格式全部改为yyyy-MM-dd
            string szSql = string.Format(@"
                SELECT handlers.hazdm, handlers.hamc, Pr_PosK.PPOSDate, SUM(Pr_PosMx.mFQty) AS mFQty, SUM(Pr_PosMx.mFAmount) AS FAmount, 
                SUM(Pr_PosMx.mFActualAmount) AS FActualAmount, SUM(Pr_PosMx.mFReduceAmount) AS FReduceAmount ,Sum(Pr_PosMx.mFAmount-Pr_PosMx.mFActualAmount) as FDisAmount
                FROM handlers 
                RIGHT OUTER JOIN Pr_PosK 
                INNER JOIN Pr_PosMx ON Pr_PosK.KInterID = Pr_PosMx.MInterID 
                LEFT OUTER JOIN Employee ON Pr_PosK.mywyID = Employee.EmID 
                LEFT OUTER JOIN VIP_UserInfo ON Pr_PosK.mVIP_ID = VIP_UserInfo.VIP_InterID ON handlers.haID = Pr_PosK.mczyID 
                LEFT OUTER JOIN Storage ON Pr_PosK.PStID = Storage.stid 
                LEFT OUTER JOIN ProductLb INNER JOIN ProductK ON ProductLb.LB_ID = ProductK.prlbID ON Pr_PosMx.mFItemID = ProductK.FItemID 
                LEFT OUTER JOIN ProductUnit ON Pr_PosMx.mFUnitID = ProductUnit.FUnitID 
                WHERE (CONVERT(varchar(10),Pr_PosK.PPOSTime,120) >= CONVERT(varchar(10),'{0}',120) and CONVERT(varchar(10),Pr_PosK.PPOSTime,120) <= CONVERT(varchar(10),'{1}',120)) {2}
                GROUP BY handlers.hazdm, handlers.hamc, Pr_PosK.PPOSDate order by Pr_PosK.PPOSDate", dt1.Value.ToString("yyyy-MM-dd"), dt2.Value.ToString("yyyy-MM-dd"), szSubsql);
            // The result binds to gridHandler, whose designer columns read hazdm, hamc, pposdate
            // and the summed fields.
            DataTable dtHandler = DataHelperLocal.GetDataTable(szSql);
            this.gridHandler.DataSource = dtHandler;
        }
        #endregion

        #region 
        /// <summary>
        /// Fills the shift tab with one row per shift: receipt count plus summed header amounts,
        /// where FDisAmount is PAmount minus PRealAmount. Only the shift number filter applies, and
        /// the date range is on ClassDate rather than on sale time. A shift with no receipts gets
        /// no row, because Pr_PosK drives the INNER JOINs. Grouping includes the store, so a shift
        /// whose receipts span two stores yields two rows.
        /// </summary>
        private void BindClassView()
        {
            string szSubsql = "";
            if (txtClassBillNo.Text != "")
            {
                szSubsql += String.Format(" and Pr_PosK.mClassID in (select KinterID from Pr_PosClass where ClassBillNo = '{0}')", txtClassBillNo.Text.Replace("'", "''"));
            }
            //日期时间选择格式全部改为yyyy-MM-dd
            string szSql = string.Format(@"
                SELECT Pr_PosClass.ClassBillNo, B_ClassInfo.FClassName, Pr_PosClass.BeginTime, 
                      Pr_PosClass.EndTime, Pr_PosClass.ClassDate, Pr_PosClass.FBoxBeginAmount, 
                      Pr_PosClass.FBoxEndAmount, Pr_PosClass.FVIPSpareAmount, 
                      handlers.hazdm, handlers.hamc,Pr_PosClass.FInterfaceNo,Pr_PosClass.KInterID, 
                      COUNT(Pr_PosK.KInterID) AS FBillCount, SUM(Pr_PosK.PAmount) AS FAmount, 
                      SUM(Pr_PosK.PRealAmount) AS FRealAmount, SUM(Pr_PosK.PAmount-Pr_PosK.PRealAmount) 
                      AS FDisAmount, SUM(Pr_PosK.PReduceAmount) AS FRedeceAmount, Storage.stbm, Pr_PosClass.FBillcode,
                      Storage.stmc
                FROM Pr_PosK INNER JOIN
                      Storage ON Pr_PosK.PStID = Storage.stid INNER JOIN
                      Pr_PosClass ON Pr_PosK.mClassID = Pr_PosClass.KInterID INNER JOIN
                      handlers ON Pr_PosClass.CLczyID = handlers.haID LEFT OUTER JOIN
                      B_ClassInfo ON Pr_PosClass.mClassItemID = B_ClassInfo.FItemID
                WHERE (CONVERT(varchar(10),Pr_PosClass.ClassDate,120) >= CONVERT(varchar(10),'{0}',120) and CONVERT(varchar(10),Pr_PosClass.ClassDate,120) <= CONVERT(varchar(10),'{1}',120)) {2}
                GROUP BY Pr_PosClass.ClassBillNo, B_ClassInfo.FClassName, 
                      Pr_PosClass.BeginTime, Pr_PosClass.EndTime, Pr_PosClass.ClassDate, 
                      Pr_PosClass.FBoxBeginAmount, Pr_PosClass.FBoxEndAmount, 
                      Pr_PosClass.FVIPSpareAmount, Storage.stbm, Storage.stmc, handlers.hazdm, Pr_PosClass.FBillcode,
                      handlers.hamc,Pr_PosClass.FInterfaceNo,Pr_PosClass.KInterID", dt1.Value.ToString("yyyy-MM-dd"), dt2.Value.ToString("yyyy-MM-dd"), szSubsql);
            DataTable dtClass = DataHelperLocal.GetDataTable(szSql);
            this.gridClass.DataSource = dtClass;
        }
        #endregion

        /// <summary>
        /// Closes the window. The print button has no handler and is hidden.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Asks for a file name, then writes each of the seven grids to its own sheet named by its
        /// dictionary key. A cancelled dialog leaves FileName empty, so the method returns without
        /// exporting. The success message appears only when the export helper returns true.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Execl files (*.xls)|*.xls";
            sfd.FilterIndex = 0;
            sfd.RestoreDirectory = true;
            sfd.Title = "Export Excel File To";
            sfd.ShowDialog();
            string szFileName = sfd.FileName;
            if (szFileName == "") return;
            Dictionary<string, DataGridView> sheetLit = new Dictionary<string, DataGridView>();
            sheetLit.Add("销售明细表", this.gridPos);
            sheetLit.Add("营业员销售报表", this.gridEmployee);
            sheetLit.Add("收银员销售报表", this.gridHandler);
            sheetLit.Add("收银员交班表", this.gridClass);
            sheetLit.Add("付款方式明细", this.gridPosPay);

            sheetLit.Add("会员充值明细", this.gridVIPSpareJe);
            sheetLit.Add("单据列表", this.gridPosBillList);
            SysClass sys = new SysClass();
            if (sys.NPOIExportForDataGridview(sheetLit, szFileName))
            {
                MessageBox.Show("导出Excel成功！");
            }
        }

        /// <summary>
        /// Opens the shift editor for the current shift. It reads KInterID from the column that
        /// auto-generation added and passes it as text, then disposes the dialog when it closes.
        /// The grid is not refreshed afterwards.
        /// </summary>
        private void gridClass_DoubleClick(object sender, EventArgs e)
        {
            if (this.gridClass.RowCount > 0)
            {
                int iRow = this.gridClass.CurrentRow.Index;
                frmSetClass fNew = new frmSetClass();
                fNew.BindData(this.gridClass.Rows[iRow].Cells["KInterID"].Value.ToString());
                fNew.ShowDialog();
                fNew.Dispose();
            }
        }

        /// <summary>
        /// Wired to CellMouseClick in the designer. A right-click on a data cell selects only that
        /// row and makes the cell current, which fires CellEnter and so SetbtnRef. It then opens
        /// the upload-flag menu at the mouse position.
        /// </summary>
        private void gridPos_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                this.gridPos.ClearSelection();
                this.gridPos.Rows[e.RowIndex].Selected = true;
                this.gridPos.CurrentCell = this.gridPos.Rows[e.RowIndex].Cells[e.ColumnIndex];
                this.contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);
            }
        }

        /// <summary>
        /// After confirmation, sets K_UpBz and FHeaQ_InterID to 0 on the header of the current
        /// row's receipt. This affects the whole receipt, not just the line, and brings it under
        /// BindMaster's K_UpBz &lt;&gt; 1 filter. The grid is not rebound, so the check box shows
        /// the old value until the next refresh.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要重新上传本单数据吗?", "请问：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
            if (this.gridPos.CurrentCell == null) { return; }
            string szKInterId = this.gridPos.Rows[this.gridPos.CurrentCell.RowIndex].Cells["g1KInterID"].Value.ToString();
            string szSql = string.Format(@"UPDATE Pr_PosK SET FHeaQ_InterID = 0, K_UpBz = 0 WHERE KInterID ={0}", szKInterId);
            DataHelperLocal.ExecuteSQL(szSql);
        }

        /// <summary>
        /// After confirmation, lists shifts either by exact shift number or by the day of BeginTime
        /// within the picker range. It refuses more than ten shifts and runs setCheckbill on each
        /// of the rest. Example: a range with 11 shifts shows the warning and changes nothing,
        /// while 10 shifts are each checked in turn.
        /// </summary>
        private void btn_checkbill_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要重新校验零售数据吗？", "请问：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
            string szSql = "Select KInterID,ClassBillNo FROM Pr_PosClass ";

            if (txtClassBillNo.Text != "")
            {
                szSql += string.Format(@" where ClassBillNo = '{0}'", txtClassBillNo.Text.Replace("'", "''"));
            }
            else
            {
                //sql03为sqlserver2000时，where convert的datetime类型项条件无执行计划，很慢
                szSql += " where convert(varchar(10),BeginTime,120) >= '" + dt1.Value.ToString("yyyy-MM-dd") + "' and convert(varchar(10),BeginTime,120) <= '" + dt2.Value.ToString("yyyy-MM-dd") + "'";
            }
            DataTable dt = DataHelperLocal.GetDataTable(szSql);
            // The limit counts shifts, not receipts. When the limit is exceeded no shift is
            // processed, not even the first ten.
            if (dt.Rows.Count > 10)
            {
                MessageBox.Show("太多数据，请分批校验！");
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                setCheckbill(CommFunc.ConvertDBNullToString(dr["ClassBillNo"]));
            }
            MessageBox.Show("校验数据完成，请查看未上传数据！");
        }
        /// <summary>
        /// Re-syncs the upload flags of one shift from remote data. It reads the receipts the
        /// remote side holds for this shift, for store SysVar.iStockID and terminal
        /// SysVar.iClientPosID. It then clears K_UpBz and FHeaQ_InterID on every local receipt of
        /// the shift. Finally it sets K_UpBz to 1 and FHeaQ_InterID to the remote KInterID on each
        /// local receipt that matches by bill number, store and cashier, so receipts missing
        /// remotely stay at 0.
        /// </summary>
        private void setCheckbill(string mClassNo)
        {
            string szSql = string.Format(@"SELECT a.KInterID, a.mczyID, a.PStID, a.PBillNo FROM  dbo.Pr_PosK AS a INNER JOIN
                    dbo.Pr_PosClass AS b ON a.mClassID = b.KInterID WHERE (b.ClassBillNo = '{0}' and a.PStID = {1} 
                    and a.mposID = {2})", mClassNo.Replace("'", "''"), SysVar.iStockID, SysVar.iClientPosID);
            DataTable dt = RmoWebService.GetPosDataTableBySql(szSql);
            // With no remote receipts the local flags stay as they are, and the top-up step below
            // is skipped as well.
            if (dt == null || dt.Rows.Count == 0) return;
            szSql = string.Format(@"Declare @mClassID int Select @mClassID = KInterID  FROM Pr_PosClass where ClassBillNo = '{0}'
                            Update Pr_PosK set K_UpBz = 0,FHeaQ_InterID = 0 where mClassID = @mClassID", mClassNo.Replace("'", "''"));
            // The reset must run before the per-receipt updates; in the other order it would clear
            // the marks just written.
            DataHelperLocal.ExecuteSQL(szSql);
            foreach (DataRow dr in dt.Rows)
            {
                szSql = "Update Pr_PosK set K_UpBz = 1,FHeaQ_InterID = {0} where PBillNo = '{1}' and PStID = {2} and mczyID = {3}";
                szSql = string.Format(szSql, CommFunc.ConvertDBNullToInt32(dr["KInterID"]), CommFunc.ConvertDBNullToString(dr["PBillNo"]).Replace("'", "''"), CommFunc.ConvertDBNullToInt32(dr["PStID"]), CommFunc.ConvertDBNullToInt32(dr["mczyID"]));
                DataHelperLocal.ExecuteSQL(szSql);
            }

            szSql = @"SELECT a.mHandlersID AS FUserID, a.mClassID AS FClassID, a.FStockID, a.mVIPID AS FMemberID, a.mVIPSpareJe AS FAmount, a.mActualAmount AS FRealAmount, a.FQty, a.FRealQty, a.FBillAmount,a.FPayTypeID AS FPaymentID, a.FGoodsID, a.mDatatype AS FDataType, a.FBillNo, a.mDate FROM dbo.VIP_SpareJe AS a INNER JOIN dbo.Pr_PosClass AS b ON a.FPosClassID = b.KInterID  WHERE (b.ClassBillNo = '{0}' and a.FStockID = {1} and a.mDatatype = 1)";
            szSql = string.Format(szSql, mClassNo.Replace("'", "''"), SysVar.iStockID);
            DataTable dt1 = RmoWebService.GetPosDataTableBySql(szSql);
            // Returning here skips only the top-up step, because the receipt flags are already
            // updated. Remote top-ups of mDatatype 1 for this shift and store go to
            // SaveVIP_SpareJe.
            if (dt1 == null || dt1.Rows.Count == 0) return;
            SysMemberService sysMemberService = new SysMemberService();
            sysMemberService.SaveVIP_SpareJe(dt1);
        }

        /// <summary>
        /// Refunds one line of the receipt in _currentSelectedRow through the bank refund call,
        /// then records a return receipt locally. Receipts with more than one payment row are
        /// refused. The refund bill number is the original number plus Rt, and from the second
        /// refund on the count of earlier refunds is added: B100 gives B100Rt, then B100Rt1. The
        /// proposed amount is the line's mFActualAmount capped at what remains of the receipt, and
        /// the user may change it in frmMobileRef.
        /// </summary>
        private void btn_ref_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("存在移动支付，确定要退款吗?", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;
            string szBillNo = _currentSelectedRow.Cells["PBillNo"].Value.ToString().Trim();
            int PosInterId = Convert.ToInt32(_currentSelectedRow.Cells["g1KInterID"].Value.ToString());
            string szSql = "select * from Pr_PosPay where MInterID=" + PosInterId.ToString();
            DataTable dt = DataHelperLocal.GetDataTable(szSql);
            // Only a receipt with a single payment row continues, because SaveRefOrder copies the
            // payment type of that one row.
            if (dt.Rows.Count > 1)
            {
                MessageBox.Show("组合支付不允许单项退款，请进行整单退款");
                return;
            }
            string szNewBillNo = "";
            string szSql_ = String.Format(@"SELECT KInterID,FSourceInterID,PRealAmount FROM Pr_PosK where FSourceInterID ={0}",PosInterId);
            // Earlier refund headers are found by their FSourceInterID pointing at this receipt,
            // and their count sets both the bill suffix and the last-line test below.
            DataTable dt_ = DataHelperLocal.GetDataTable(szSql_);
            int iCount = dt_.Rows.Count;
            // The original receipt's paid total is the starting point for the remaining amount.
            decimal dbPaidAmount = Convert.ToDecimal(_currentSelectedRow.Cells["PRealAmount"].Value.ToString().Trim());
            decimal dbRemainingRefundAmount = dbPaidAmount;
            if (iCount==0)
            {
                szNewBillNo = szBillNo + "Rt";
            }
            else 
            {
                decimal dbReAmount = 0;
                foreach(DataRow dr in dt_.Rows)
                {
                    if(dr["PRealAmount"]!=DBNull.Value)
                    {
                        dbReAmount += Convert.ToDecimal(dr["PRealAmount"]);
                    }
                }
                // Earlier refund headers store a negative PRealAmount, so adding them subtracts:
                // paid 100.00 with one earlier refund of -30.00 leaves 70.00.
                dbRemainingRefundAmount = dbPaidAmount + dbReAmount;
                szNewBillNo = szBillNo + "Rt" + iCount.ToString();
            }
            string szBillTime = _currentSelectedRow.Cells["PPOSTime"].Value.ToString().Trim();
            string szFAmount = _currentSelectedRow.Cells["mFActualAmount"].Value.ToString().Trim();
            
            string szShopNumber = _currentSelectedRow.Cells["prtm"].Value.ToString();
            string szProductName = _currentSelectedRow.Cells["prmc"].Value.ToString();
            int iEntryId = Convert.ToInt32(_currentSelectedRow.Cells["MEntryID"].Value.ToString());
            string szRemark = "门店:" + SysVar.storeName + ",用户:" + SysVar.iUserID + ",机台号:" + SysVar.iClientPosID;
            decimal dbFAmount = Convert.ToDecimal(szFAmount);
            // Example: a line of 50.00 with 40.00 remaining proposes 40.00.
            if (dbFAmount > dbRemainingRefundAmount)
                dbFAmount = dbRemainingRefundAmount;
            //判断是否剩余订单回退，系统只能回退整单余额,付款方式只能是微信扫码付款8  支付宝9 银联POS 13
            szSql = "select * from Pr_PosMx where MInterID=" + PosInterId.ToString();
            DataTable dtMx = DataHelperLocal.GetDataTable(szSql);
            // When the number of earlier refunds is one less than the receipt's line count, this
            // refund is treated as the last one and proposes the full remainder. For example, 3
            // lines with 2 earlier refunds proposes everything left.
            if (iCount == dtMx.Rows.Count - 1)
            {
                dbFAmount = dbRemainingRefundAmount;
            }
            // The dialog shows the proposed amount, the remaining amount, and the product barcode
            // with the name in brackets.
            frmMobileRef dlg = new frmMobileRef(dbFAmount, dbRemainingRefundAmount, szShopNumber+"["+szProductName+"]");
            if (dlg.ShowDialog(this) != DialogResult.OK) { dlg.Dispose(); return; }
            // The amount typed in the dialog replaces the proposal and is parsed with
            // Convert.ToDecimal in the current culture.
            dbFAmount = Convert.ToDecimal(dlg.txtSendKey.Text);
            dlg.Dispose();
            // Sends the amount, the original bill number and time, a remark with store, user and
            // terminal, and the new refund bill number.
            var result = PingAnBankService.ApplyRefund(dbFAmount.ToString(), szBillNo, szBillTime, szRemark,szNewBillNo);
            // A non-empty Code counts as an error; its Message is shown and nothing is written
            // locally.
            if(!String.IsNullOrEmpty(result.Code))
            {
                MessageBox.Show(result.Message);
                return;
            }

            string BankOrderNo = result.Data.BankOrderNo;
            int iResult =result.Data.ReturnOrderStatus;
            // Status 4 stops here with an error; every other status goes on as a success.
            if (iResult == 4) //退款失败
            {
                MessageBox.Show("退款失败，请联系管理员");
                return;
            }
            //成功，开始生成退货单信息
            MessageBox.Show("移动支付退款成功");

            // The bank refund has already gone through at this point, so a failed local save only
            // shows a message. The bank order number goes into the new payment row.
            if (!SaveRefOrder(iEntryId, PosInterId, BankOrderNo,szNewBillNo, dbFAmount))
            {
                MessageBox.Show("本地退款订单生成失败，请联系管理员");
                return;
            }
            //重新绑定数据
            btnRefresh_Click(null, null);
        }
        /// <summary>
        /// Writes the local return receipt after a bank refund. It reads the original header, lines
        /// and payments, and takes new FBatchID and KInterID values from GetMaxID. For a receipt
        /// with more than one line it writes a one-line return inside a transaction; for a
        /// single-line receipt it hands over to FullOrderRef. It returns false when the transaction
        /// fails.
        /// </summary>
        public bool SaveRefOrder(int posMxId, int poskId, string refNo, string newBillNo, decimal refAmount)
        {
            bool bResult = true;
            string szSql = "select * from Pr_PosK where kInterID=" + poskId.ToString();
            DataTable dt = DataHelperLocal.GetDataTable(szSql);
            szSql = "select * from Pr_PosMx where MInterID=" + poskId.ToString();
            DataTable dtMx = DataHelperLocal.GetDataTable(szSql);
            szSql = "select * from Pr_PosPay where MInterID=" + poskId.ToString();
            DataTable dtPay = DataHelperLocal.GetDataTable(szSql);

            // Reads member id, vipName and mobile from the first header row. mVIP_ID must be
            // non-null for Convert.ToInt32; empty name and mobile become empty strings.
            int iVipId = Convert.ToInt32(dt.Rows[0]["mVIP_ID"]);
            string vipName = dt.Rows[0]["vipName"] != DBNull.Value ? dt.Rows[0]["vipName"].ToString() : String.Empty;
            string mobile = dt.Rows[0]["mobile"] != DBNull.Value ? dt.Rows[0]["mobile"].ToString() : String.Empty;
            string strSql = "";
            int iHeadID;
            int iMaxBatchId;
            SysFunction mySys = new SysFunction();
            iMaxBatchId = mySys.GetMaxID("Pr_PosK", "FBatchID");
            // Both values are fetched before any insert. The header insert then uses iHeadID as
            // its KInterID and iMaxBatchId as its FBatchID.
            iHeadID = mySys.GetMaxID("Pr_PosK", "KInterID");

            DateTime dtNow = DateTime.Now;
            // With more than one line, only line posMxId is refunded. With one line, FullOrderRef
            // copies the whole receipt.
            if (dtMx.Rows.Count > 1)
            {
                // Negates the in-memory copy of the selected line, and these values feed both
                // inserts below. The DataTable is never saved, so the original database row keeps
                // its values.
                DataRow parentRow = dtMx.Select("MEntryID = " + posMxId.ToString()).FirstOrDefault();
                parentRow["mFQty"] = -Convert.ToDecimal(parentRow["mFQty"]);
                parentRow["mFDisAmount"] = -Convert.ToDecimal(parentRow["mFDisAmount"]);
                parentRow["mFAmount"] = -Convert.ToDecimal(parentRow["mFAmount"]);
                parentRow["mFActualAmount"] = -Convert.ToDecimal(parentRow["mFActualAmount"]);
                parentRow["mFReduceAmount"] = -Convert.ToDecimal(parentRow["mFReduceAmount"]);
                parentRow["mFPOSType"] = -1;

                // A separate connection and transaction make the three inserts commit or roll back
                // together.
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SysVar.sLocalCon);
                conn.Open();
                System.Data.SqlClient.SqlTransaction trancMain = conn.BeginTransaction();
                try
                {
                    // Created with the empty strSql; CommandText is replaced before each
                    // ExecuteNonQuery.
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSql, conn);
                    cmd.Connection = conn;
                    cmd.Transaction = trancMain;

                    //插入Pr_PosK
                    szSql = @"INSERT INTO [dbo].[Pr_PosK] 
                ([KInterID],
                [PBillNo],
                [PAmount],
                [PRealAmount],
                [PDiscount],
                [PDisAmount], 
                [PReduceAmount],
                [PPayAmount], 
                [PChangeAmount], 
                [PPOSDate],
                [PPOSTime], 
                [PStID],
                [mczyID], 
                [mywyID], 
                [mposID],
                [mVIP_ID], 
                [mClassID],
                [mClassInfoID],
                [mPayTypeID],
                [POSreck_Year], 
                [POSreck_Month], 
                [POSreckon_bz],
                [DayReckon_bz],
                [VIP_Integral],
                [FHeaQ_InterID], 
                [FSourceInterID], 
                [K_UpBz],
                [FBatchID],
                [FIntegralFlag], 
                [FUpBatchID],
                [FUpLoadFlag],
                [mobile],
                [vipName]
                 
                ) VALUES 
                (" + iHeadID.ToString() + ", '" + newBillNo + "', " + Convert.ToDecimal(parentRow["mFAmount"]).ToString() + ", " + (-refAmount).ToString() + ", 1.0000, " +
                            Convert.ToDecimal(parentRow["mFDisAmount"]).ToString() + ", .0000, " + (-refAmount).ToString() + ", .0000, '" +
                            dtNow.ToShortDateString() + "', '" + dtNow.ToString() + "', " + SysVar.userStoreId.ToString() + ", " + SysVar.iUserID.ToString() + ", 0, " +
                            SysVar.iClientPosID.ToString() + ", " + iVipId.ToString() + ", " + SysVar.iClassID.ToString() + ", 0, 0, " +
                            dtNow.Year.ToString() + ", " + dtNow.Month.ToString() + ", '0', '0', .0000, 0, " + poskId.ToString() + ", '0', " + iMaxBatchId.ToString() + ", 0, NULL, NULL,'" + mobile.Replace("'", "''") + "','" + vipName.Replace("'", "''") + "');";
                    // Header: PAmount and PDisAmount come from the negated line, while PRealAmount
                    // and PPayAmount are -refAmount. A partial refund of 30.00 on a 50.00 line
                    // therefore gives PAmount -50.00 and PRealAmount -30.00. FSourceInterID points
                    // at the original header, and store, user, terminal and shift come from
                    // SysVar.
                    cmd.CommandText = szSql;
                    cmd.ExecuteNonQuery();
                    //插入Pr_PosMx
                    szSql = @"INSERT INTO [dbo].[Pr_PosMx]( 
                            [MInterID],
                            [mEntryNO],
                            [mFItemID],
                            [mF_Przdm], 
                            [mFUnitID],
                            [mFQty],
                            [mFPrice], 
                            [mFDiscount], 
                            [mFDisAmount], 
                            [mFActualPrice], 
                            [mFAmount], 
                            [mFActualAmount],
                            [mFReduceAmount],
                            [mFCostPrice],
                            [mFDiscount2],
                            [mFUnitXS],
                            [mFUpload], 
                            [mFDis_Count], 
                            [Mx_UpBz],
                            [mFPOSType],
                            [mFDataType], 
                            [mlb_ID],
                            [minpfj],
                            [mFEmItemID],
                            [mFPromType],
                            [FCompagesFlag], 
                            [mFScEntryID],[FSourceInterID]) VALUES 
                            (" + iHeadID.ToString() + ", " + parentRow["mEntryNO"]?.ToString() + ", " + parentRow["mFItemID"]?.ToString() + ", " + parentRow["mF_Przdm"]?.ToString() + ", " + parentRow["mFUnitID"]?.ToString()
                            + ", " + parentRow["mFQty"]?.ToString() + "," + parentRow["mFPrice"]?.ToString() + ", " + parentRow["mFDiscount"]?.ToString() + ", " + parentRow["mFDisAmount"]?.ToString() + ", " + parentRow["mFActualPrice"]?.ToString()
                            + ", " + parentRow["mFAmount"]?.ToString() + ", " + parentRow["mFActualAmount"]?.ToString() + ", " + parentRow["mFReduceAmount"]?.ToString() + ", "
                            + (parentRow["mFCostPrice"] == DBNull.Value ? "Null" : parentRow["mFCostPrice"]) + ", " + (parentRow["mFDiscount2"] == DBNull.Value ? "Null" : parentRow["mFDiscount2"]) + ", "
                            + (parentRow["mFUnitXS"] == DBNull.Value ? "Null" : parentRow["mFUnitXS"]) + ", " + (parentRow["mFUpload"] == DBNull.Value ? "Null" : parentRow["mFUpload"]) + ", "
                            + (parentRow["mFDis_Count"] == DBNull.Value ? "Null" : parentRow["mFDis_Count"]) + ", '" + (parentRow["Mx_UpBz"] == DBNull.Value ? "Null" : parentRow["Mx_UpBz"]) + "', " + (parentRow["mFPOSType"] == DBNull.Value ? "Null" : parentRow["mFPOSType"])
                            + ", " + (parentRow["mFDataType"] == DBNull.Value ? "Null" : parentRow["mFDataType"]) + ", " + parentRow["mlb_ID"]?.ToString() + ", " + (parentRow["minpfj"] == DBNull.Value ? "Null" : parentRow["minpfj"])
                            + ", " + (parentRow["mFEmItemID"] == DBNull.Value ? "Null" : parentRow["mFEmItemID"]) + ", " + (parentRow["mFPromType"] == DBNull.Value ? "Null" : parentRow["mFPromType"]) + ", " + (parentRow["FCompagesFlag"] == DBNull.Value ? "Null" : parentRow["FCompagesFlag"])
                            + ", " + (parentRow["mFScEntryID"] == DBNull.Value ? "Null" : parentRow["mFScEntryID"]) + ", " + posMxId.ToString() + ");";
                    // Line: a copy of the selected line with negated amounts, mFPOSType -1 and
                    // FSourceInterID set to posMxId, which SetbtnRef counts to hide the button.
                    // Empty nullable fields are written as Null; the rest go in as their ToString
                    // text.
                    cmd.CommandText = szSql;
                    cmd.ExecuteNonQuery();


                    //插入Pr_PosPay
                    szSql = "INSERT INTO [dbo].[Pr_PosPay] ([MInterID], [POS_PayID], [POS_PayJe], [POS_CardNo], [POS_Space], [FPayAmount], [FPayIndex], [POS_Refno], [POS_Trace], [POS_POSID], [POS_CardType], [FGiveBackAMT], [FGiveBackFlag], [FVIP_SpareJeID]) \r\n                             VALUES (" + iHeadID.ToString() + ", " + dtPay.Rows[0]["POS_PayID"]?.ToString() + ", " + (-refAmount).ToString() + ", '" + refNo.Replace("'", "''") + "', NULL, " + (-refAmount).ToString() + ", " + dtPay.Rows[0]["FPayIndex"]?.ToString() + ", '" + refNo.Replace("'", "''") + "', NULL, NULL, NULL, .0000, '0', 0);";
                    // Payment: copies POS_PayID and FPayIndex from the first original payment,
                    // stores -refAmount in both amount fields, and puts the bank order number in
                    // POS_CardNo and POS_Refno.
                    cmd.CommandText = szSql;
                    cmd.ExecuteNonQuery();
                    trancMain.Commit();
                }
                catch (Exception ex)// if exception has occured, abort all
                {
                    // On any failure all three inserts roll back and the exception message is
                    // shown; the caller then shows its own message when false comes back.
                    bResult = false;
                    trancMain.Rollback();
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // The connection is closed on both paths, after the commit or the rollback.
                    conn.Close();
                    conn = null;
                }
                return bResult;
            }
            else
            {
                // refAmount is not passed on, so the single-line copy uses the original amounts
                // negated.
                return FullOrderRef(poskId, iHeadID, newBillNo, iMaxBatchId, refNo);
            }
        }
        /// <summary>
        /// Creates a full return copy of receipt poskId. Header, every line and every payment row
        /// are copied column by column, with amounts negated and links back to their sources, then
        /// inserted through SqlDataAdapter.Update. Rows added to cloned tables are in Added state,
        /// so Update issues INSERTs for them through the command builders. Example: a receipt with
        /// PRealAmount 80.00 yields a copy with PRealAmount -80.00 and FSourceInterID pointing at
        /// the original.
        /// </summary>
        public bool FullOrderRef(int poskId, int newPoskId, string newBillNo, int FBatchID, string refNo)
        {
            bool bResult = true;

            //生成退款单Pr_Posk,Pr_PosMx,Pr_PosPay

            System.Data.SqlClient.SqlConnection objConn = new System.Data.SqlClient.SqlConnection(SysVar.sLocalCon);
            System.Data.SqlClient.SqlDataAdapter DataAdapter1 =
                new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM Pr_PosK WHERE kInterID=" + poskId.ToString(), objConn);
            System.Data.SqlClient.SqlDataAdapter DataAdapter2 =
                new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM Pr_PosMx WHERE MInterID=" + poskId.ToString(), objConn);
            System.Data.SqlClient.SqlDataAdapter DataAdapter3 =
                new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM Pr_PosPay WHERE MInterID=" + poskId.ToString(), objConn);
            // The command builders derive the INSERT statements that Update uses from each
            // adapter's SELECT.
            System.Data.SqlClient.SqlCommandBuilder objCommandBuilder = new System.Data.SqlClient.SqlCommandBuilder(DataAdapter1);
            System.Data.SqlClient.SqlCommandBuilder objCommandBuilder2 = new System.Data.SqlClient.SqlCommandBuilder(DataAdapter2);
            System.Data.SqlClient.SqlCommandBuilder objCommandBuilder3 = new System.Data.SqlClient.SqlCommandBuilder(DataAdapter3);
            DataTable Table1 = new DataTable();
            DataTable Table2 = new DataTable();
            DataTable Table3 = new DataTable();
            DataAdapter1.Fill(Table1);
            DataAdapter2.Fill(Table2);
            DataAdapter3.Fill(Table3);

            DateTime dtNow;
            dtNow = DateTime.Now;
            // Clone copies only the schema, so the new tables start empty and every row added to
            // them is new.
            DataTable dtAddK = Table1.Clone();
            DataTable dtAddx = Table2.Clone();
            DataTable dtAddPay = Table3.Clone();
            foreach (DataRow drTable in Table1.Rows)
            {
                DataRow _drNew = dtAddK.NewRow();
                foreach (DataColumn _column in Table1.Columns)
                {
                    _drNew[_column.ColumnName] = drTable[_column.ColumnName];
                }
                // The header gets the id and bill number chosen in SaveRefOrder; the store, user,
                // terminal and shift fields below come from SysVar.
                _drNew["KInterID"] = newPoskId;
                _drNew["PBillNo"] = newBillNo;
                //将创建的订单实收与折让信息取反
                _drNew["PAmount"] = -Convert.ToDecimal(drTable["PAmount"]);
                _drNew["PRealAmount"] = -Convert.ToDecimal(drTable["PRealAmount"]);
                _drNew["PDisAmount"] = -Convert.ToDecimal(drTable["PDisAmount"]); //单据折让
                _drNew["PReduceAmount"] = -Convert.ToDecimal(drTable["PReduceAmount"]);
                _drNew["PPayAmount"] = -Convert.ToDecimal(drTable["PPayAmount"]);
                _drNew["PPOSDate"] = dtNow.ToShortDateString();
                _drNew["PPOSTime"] = dtNow.ToString();
                _drNew["PStID"] = SysVar.userStoreId;
                _drNew["mczyID"] = SysVar.iUserID;
                _drNew["mposID"] = SysVar.iClientPosID;
                _drNew["mClassID"] = SysVar.iClassID;
                _drNew["POSreck_Year"] = dtNow.Year;
                _drNew["POSreck_Month"] = dtNow.Month;
                _drNew["FSourceInterID"] = poskId;//原单号
                _drNew["K_UpBz"] = 0;
                _drNew["FBatchID"] = FBatchID;
                _drNew["FUpLoadFlag"] = 0;
                dtAddK.Rows.Add(_drNew);
            }
            foreach (DataRow drTable in Table2.Rows)
            {
                DataRow _drNew = dtAddx.NewRow();
                foreach (DataColumn _column in Table2.Columns)
                {
                    _drNew[_column.ColumnName] = drTable[_column.ColumnName];
                }
                // Takes a fresh MEntryID for each line before anything is inserted.
                int iMaxEntryId = new SysFunction().GetMaxID("Pr_PosMx", "MEntryID");
                _drNew["MEntryID"] = iMaxEntryId;
                _drNew["MInterID"] = newPoskId;
                //给负数标识
                _drNew["mFQty"] = -Convert.ToDecimal(drTable["mFQty"]);
                _drNew["mFDisAmount"] = -Convert.ToDecimal(drTable["mFDisAmount"]);
                _drNew["mFAmount"] = -Convert.ToDecimal(drTable["mFAmount"]);
                _drNew["mFActualAmount"] = -Convert.ToDecimal(drTable["mFActualAmount"]);
                _drNew["mFReduceAmount"] = -Convert.ToDecimal(drTable["mFReduceAmount"]);
                _drNew["mFPOSType"] = -1;
                // Each return line keeps its source line's MEntryID in FSourceInterID, which makes
                // SetbtnRef hide the refund button for every original line.
                _drNew["FSourceInterID"] = drTable["MEntryID"];//原单明细号
                dtAddx.Rows.Add(_drNew);
            }
            foreach (DataRow drTable in Table3.Rows)
            {
                DataRow _drNew = dtAddPay.NewRow();
                foreach (DataColumn _column in Table3.Columns)
                {
                    _drNew[_column.ColumnName] = drTable[_column.ColumnName];
                }
                int iMaxEntryId = new SysFunction().GetMaxID("Pr_PosPay", "MEntryID");
                _drNew["MEntryID"] = iMaxEntryId;
                _drNew["MInterID"] = newPoskId;
                _drNew["POS_PayJe"] = -Convert.ToDecimal(drTable["POS_PayJe"]);
                _drNew["FPayAmount"] = -Convert.ToDecimal(drTable["FPayAmount"]);
                // Every payment copy gets the bank order number in POS_CardNo and POS_Refno.
                _drNew["POS_CardNo"] = refNo;
                _drNew["POS_Refno"] = refNo;

                dtAddPay.Rows.Add(_drNew);
            }
            objConn.Open();
            System.Data.SqlClient.SqlTransaction trancMain = objConn.BeginTransaction();
            try
            {
                // Attaches the transaction to each adapter's select command before the three
                // Update calls, and Commit follows the last one.
                DataAdapter1.SelectCommand.Transaction = trancMain;
                DataAdapter2.SelectCommand.Transaction = trancMain;
                DataAdapter3.SelectCommand.Transaction = trancMain;

                DataAdapter1.Update(dtAddK);
                DataAdapter2.Update(dtAddx);
                DataAdapter3.Update(dtAddPay);
                trancMain.Commit();
                // The outcome is reported only on the console and through the return value;
                // btn_ref_Click shows the user message.
                Console.WriteLine("操作成功完成！");

            }
            catch (Exception ex)// if exception has occured, abort all
            {
                bResult = false;
                trancMain.Rollback();
                Console.WriteLine("操作失败: " + ex.Message);
            }
            finally
            {
                objConn.Close();
            }
            return bResult;
        }

        /// <summary>
        /// Runs on every cell entry in gridPos, including when the current cell is set by binding
        /// or by a right-click. Each call repeats SetbtnRef and its database counts.
        /// </summary>
        private void gridPos_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            SetbtnRef();
        }

        /// <summary>
        /// Disposes the designer's component container, which holds the context menu, before the
        /// base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the filter panel and the seven tab pages. Each fixed column is tied
        /// to a query column by name through DataPropertyName, so renaming a query column empties
        /// the matching grid column. It also wires the refresh, export, close, check, refund, shift
        /// double-click and menu handlers, plus gridPos CellEnter and CellMouseClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkGift = new System.Windows.Forms.CheckBox();
            this.btn_ref = new System.Windows.Forms.Button();
            this.btn_checkbill = new System.Windows.Forms.Button();
            this.chb_ShowMbs = new System.Windows.Forms.CheckBox();
            this.txt_Members = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmb_PayType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtClassBillNo = new System.Windows.Forms.TextBox();
            this.chb_mPrA_ID = new System.Windows.Forms.ComboBox();
            this.chb_UnUpload = new System.Windows.Forms.CheckBox();
            this.cboSeller = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtlb_zdm = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtFNumber = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBillNo = new System.Windows.Forms.TextBox();
            this.lblBillNo = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.dt2 = new System.Windows.Forms.DateTimePicker();
            this.dt1 = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tctlData = new System.Windows.Forms.TabControl();
            this.tpgView = new System.Windows.Forms.TabPage();
            this.gridPos = new System.Windows.Forms.DataGridView();
            this.tpgEmployee = new System.Windows.Forms.TabPage();
            this.gridEmployee = new System.Windows.Forms.DataGridView();
            this.G3销售日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G3营业员编码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G3营业员姓名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G3数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G3应收金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G3实收金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FDisAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G3折扣金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpgHandlers = new System.Windows.Forms.TabPage();
            this.gridHandler = new System.Windows.Forms.DataGridView();
            this.G4销售日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4收银员编码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4收银员姓名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4应收金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4实收金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G3FDisAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4折扣金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpgClass = new System.Windows.Forms.TabPage();
            this.gridClass = new System.Windows.Forms.DataGridView();
            this.ClassBillNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FBillcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4hazdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4hamc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4FAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4FRealAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4FDisAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.G4FRedeceAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FClassName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FBillCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeginTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClassDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FBoxBeginAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FBoxEndAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FVIPSpareAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stbm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stmc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FInterfaceNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpgPosPay = new System.Windows.Forms.TabPage();
            this.gridPosPay = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mCaption = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.POS_PayJe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.POS_CardNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.POS_Trace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gridVIPSpareJe = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emzdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emmc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpg_BillList = new System.Windows.Forms.TabPage();
            this.gridPosBillList = new System.Windows.Forms.DataGridView();
            this.FIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CardNo1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emmc1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hamc1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.g1KInterID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dClassBillNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PPOSTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prtm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prmc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ggxh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFActualPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gift = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFActualAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFDiscount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PBillNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFDisAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFReduceAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stmc1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hazdm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hamc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CardNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VIP_Integral = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PRealAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PDisAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PReduceAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.K_UpBz = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MEntryID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFPOSType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFPromType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceRowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2.SuspendLayout();
            this.tctlData.SuspendLayout();
            this.tpgView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPos)).BeginInit();
            this.tpgEmployee.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEmployee)).BeginInit();
            this.tpgHandlers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHandler)).BeginInit();
            this.tpgClass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridClass)).BeginInit();
            this.tpgPosPay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPosPay)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridVIPSpareJe)).BeginInit();
            this.tpg_BillList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPosBillList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkGift);
            this.panel2.Controls.Add(this.btn_ref);
            this.panel2.Controls.Add(this.btn_checkbill);
            this.panel2.Controls.Add(this.chb_ShowMbs);
            this.panel2.Controls.Add(this.txt_Members);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.cmb_PayType);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.txtClassBillNo);
            this.panel2.Controls.Add(this.chb_mPrA_ID);
            this.panel2.Controls.Add(this.chb_UnUpload);
            this.panel2.Controls.Add(this.cboSeller);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.txtlb_zdm);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.txtFNumber);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.txtBillNo);
            this.panel2.Controls.Add(this.lblBillNo);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btnRefresh);
            this.panel2.Controls.Add(this.dt2);
            this.panel2.Controls.Add(this.dt1);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(915, 118);
            this.panel2.TabIndex = 8;
            // 
            // chkGift
            // 
            this.chkGift.AutoSize = true;
            this.chkGift.Location = new System.Drawing.Point(798, 66);
            this.chkGift.Name = "chkGift";
            this.chkGift.Size = new System.Drawing.Size(48, 16);
            this.chkGift.TabIndex = 42;
            this.chkGift.Text = "赠品";
            this.chkGift.UseVisualStyleBackColor = true;
            // 
            // btn_ref
            // 
            this.btn_ref.Location = new System.Drawing.Point(300, 4);
            this.btn_ref.Name = "btn_ref";
            this.btn_ref.Size = new System.Drawing.Size(82, 30);
            this.btn_ref.TabIndex = 41;
            this.btn_ref.Text = "退款(&T)";
            this.btn_ref.UseVisualStyleBackColor = true;
            this.btn_ref.Visible = false;
            this.btn_ref.Click += new System.EventHandler(this.btn_ref_Click);
            // 
            // btn_checkbill
            // 
            this.btn_checkbill.Location = new System.Drawing.Point(189, 3);
            this.btn_checkbill.Name = "btn_checkbill";
            this.btn_checkbill.Size = new System.Drawing.Size(100, 30);
            this.btn_checkbill.TabIndex = 40;
            this.btn_checkbill.Text = "数据校验(&C)";
            this.btn_checkbill.UseVisualStyleBackColor = true;
            this.btn_checkbill.Click += new System.EventHandler(this.btn_checkbill_Click);
            // 
            // chb_ShowMbs
            // 
            this.chb_ShowMbs.AutoSize = true;
            this.chb_ShowMbs.Location = new System.Drawing.Point(684, 66);
            this.chb_ShowMbs.Name = "chb_ShowMbs";
            this.chb_ShowMbs.Size = new System.Drawing.Size(108, 16);
            this.chb_ShowMbs.TabIndex = 39;
            this.chb_ShowMbs.Text = "只显示会员消费";
            this.chb_ShowMbs.UseVisualStyleBackColor = true;
            // 
            // txt_Members
            // 
            this.txt_Members.BackColor = System.Drawing.Color.White;
            this.txt_Members.Font = new System.Drawing.Font("宋体", 9F);
            this.txt_Members.Location = new System.Drawing.Point(565, 90);
            this.txt_Members.MaxLength = 30;
            this.txt_Members.Name = "txt_Members";
            this.txt_Members.Size = new System.Drawing.Size(231, 21);
            this.txt_Members.TabIndex = 38;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 9F);
            this.label9.Location = new System.Drawing.Point(502, 97);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 37;
            this.label9.Text = "会员卡号:";
            // 
            // cmb_PayType
            // 
            this.cmb_PayType.FormattingEnabled = true;
            this.cmb_PayType.Location = new System.Drawing.Point(359, 91);
            this.cmb_PayType.Name = "cmb_PayType";
            this.cmb_PayType.Size = new System.Drawing.Size(134, 20);
            this.cmb_PayType.TabIndex = 36;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 9F);
            this.label8.Location = new System.Drawing.Point(296, 94);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 35;
            this.label8.Text = "付款方式:";
            // 
            // txtClassBillNo
            // 
            this.txtClassBillNo.BackColor = System.Drawing.Color.White;
            this.txtClassBillNo.Font = new System.Drawing.Font("宋体", 9F);
            this.txtClassBillNo.Location = new System.Drawing.Point(70, 65);
            this.txtClassBillNo.MaxLength = 30;
            this.txtClassBillNo.Name = "txtClassBillNo";
            this.txtClassBillNo.Size = new System.Drawing.Size(217, 21);
            this.txtClassBillNo.TabIndex = 34;
            // 
            // chb_mPrA_ID
            // 
            this.chb_mPrA_ID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chb_mPrA_ID.FormattingEnabled = true;
            this.chb_mPrA_ID.Items.AddRange(new object[] {
            "全部",
            "NC商品",
            "非NC商品"});
            this.chb_mPrA_ID.Location = new System.Drawing.Point(564, 39);
            this.chb_mPrA_ID.Name = "chb_mPrA_ID";
            this.chb_mPrA_ID.Size = new System.Drawing.Size(110, 20);
            this.chb_mPrA_ID.TabIndex = 33;
            // 
            // chb_UnUpload
            // 
            this.chb_UnUpload.AutoSize = true;
            this.chb_UnUpload.Location = new System.Drawing.Point(684, 41);
            this.chb_UnUpload.Name = "chb_UnUpload";
            this.chb_UnUpload.Size = new System.Drawing.Size(180, 16);
            this.chb_UnUpload.TabIndex = 16;
            this.chb_UnUpload.Text = "只显示未上传部分(销售明细)";
            this.chb_UnUpload.UseVisualStyleBackColor = true;
            // 
            // cboSeller
            // 
            this.cboSeller.FormattingEnabled = true;
            this.cboSeller.Location = new System.Drawing.Point(360, 40);
            this.cboSeller.Name = "cboSeller";
            this.cboSeller.Size = new System.Drawing.Size(134, 20);
            this.cboSeller.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F);
            this.label4.Location = new System.Drawing.Point(502, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "商品属性:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F);
            this.label3.Location = new System.Drawing.Point(310, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "收银员:";
            // 
            // txtlb_zdm
            // 
            this.txtlb_zdm.BackColor = System.Drawing.Color.White;
            this.txtlb_zdm.Font = new System.Drawing.Font("宋体", 9F);
            this.txtlb_zdm.Location = new System.Drawing.Point(564, 65);
            this.txtlb_zdm.MaxLength = 30;
            this.txtlb_zdm.Name = "txtlb_zdm";
            this.txtlb_zdm.Size = new System.Drawing.Size(110, 21);
            this.txtlb_zdm.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F);
            this.label7.Location = new System.Drawing.Point(502, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "类别编码:";
            // 
            // txtFNumber
            // 
            this.txtFNumber.BackColor = System.Drawing.Color.White;
            this.txtFNumber.Font = new System.Drawing.Font("宋体", 9F);
            this.txtFNumber.Location = new System.Drawing.Point(359, 64);
            this.txtFNumber.MaxLength = 30;
            this.txtFNumber.Name = "txtFNumber";
            this.txtFNumber.Size = new System.Drawing.Size(135, 21);
            this.txtFNumber.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F);
            this.label6.Location = new System.Drawing.Point(298, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "商品查找:";
            // 
            // txtBillNo
            // 
            this.txtBillNo.BackColor = System.Drawing.Color.White;
            this.txtBillNo.Font = new System.Drawing.Font("宋体", 9F);
            this.txtBillNo.Location = new System.Drawing.Point(70, 90);
            this.txtBillNo.MaxLength = 30;
            this.txtBillNo.Name = "txtBillNo";
            this.txtBillNo.Size = new System.Drawing.Size(217, 21);
            this.txtBillNo.TabIndex = 14;
            // 
            // lblBillNo
            // 
            this.lblBillNo.AutoSize = true;
            this.lblBillNo.Font = new System.Drawing.Font("宋体", 9F);
            this.lblBillNo.Location = new System.Drawing.Point(8, 94);
            this.lblBillNo.Name = "lblBillNo";
            this.lblBillNo.Size = new System.Drawing.Size(59, 12);
            this.lblBillNo.TabIndex = 13;
            this.lblBillNo.Text = "交易单号:";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(565, 3);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(82, 30);
            this.button3.TabIndex = 12;
            this.button3.Text = "退出(&C)";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(669, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(82, 30);
            this.button2.TabIndex = 11;
            this.button2.Text = "打印(&P)";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(96, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(82, 30);
            this.button1.TabIndex = 10;
            this.button1.Text = "导出(&E)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(169, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "至";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(7, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(82, 30);
            this.btnRefresh.TabIndex = 8;
            this.btnRefresh.Text = "刷新(&R)";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dt2
            // 
            this.dt2.CustomFormat = "yyyy-MM-dd";
            this.dt2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt2.Location = new System.Drawing.Point(190, 40);
            this.dt2.Name = "dt2";
            this.dt2.Size = new System.Drawing.Size(97, 21);
            this.dt2.TabIndex = 7;
            // 
            // dt1
            // 
            this.dt1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt1.Location = new System.Drawing.Point(70, 40);
            this.dt1.Name = "dt1";
            this.dt1.Size = new System.Drawing.Size(95, 21);
            this.dt1.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "班次编号:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "时间段:";
            // 
            // tctlData
            // 
            this.tctlData.Controls.Add(this.tpgView);
            this.tctlData.Controls.Add(this.tpgEmployee);
            this.tctlData.Controls.Add(this.tpgHandlers);
            this.tctlData.Controls.Add(this.tpgClass);
            this.tctlData.Controls.Add(this.tpgPosPay);
            this.tctlData.Controls.Add(this.tabPage1);
            this.tctlData.Controls.Add(this.tpg_BillList);
            this.tctlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tctlData.Location = new System.Drawing.Point(0, 118);
            this.tctlData.Name = "tctlData";
            this.tctlData.SelectedIndex = 0;
            this.tctlData.Size = new System.Drawing.Size(915, 389);
            this.tctlData.TabIndex = 9;
            // 
            // tpgView
            // 
            this.tpgView.Controls.Add(this.gridPos);
            this.tpgView.Location = new System.Drawing.Point(4, 22);
            this.tpgView.Name = "tpgView";
            this.tpgView.Padding = new System.Windows.Forms.Padding(3);
            this.tpgView.Size = new System.Drawing.Size(907, 363);
            this.tpgView.TabIndex = 0;
            this.tpgView.Text = "销售明细";
            this.tpgView.UseVisualStyleBackColor = true;
            // 
            // gridPos
            // 
            this.gridPos.AllowUserToAddRows = false;
            this.gridPos.AllowUserToResizeRows = false;
            this.gridPos.BackgroundColor = System.Drawing.Color.White;
            this.gridPos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.g1KInterID,
            this.dClassBillNo,
            this.PPOSTime,
            this.FNumber,
            this.prtm,
            this.prmc,
            this.ggxh,
            this.UnitName,
            this.mFActualPrice,
            this.mFQty,
            this.gift,
            this.mFActualAmount,
            this.mFDiscount,
            this.PBillNo,
            this.mFAmount,
            this.mFPrice,
            this.mFDisAmount,
            this.mFReduceAmount,
            this.stmc1,
            this.hazdm,
            this.hamc,
            this.CardNo,
            this.UserName,
            this.mobile,
            this.VIP_Integral,
            this.PAmount,
            this.PRealAmount,
            this.PDisAmount,
            this.PReduceAmount,
            this.K_UpBz,
            this.MEntryID,
            this.mFPOSType,
            this.mFPromType,
            this.sourceRowId,
            this.rowId});
            this.gridPos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPos.Location = new System.Drawing.Point(3, 3);
            this.gridPos.Name = "gridPos";
            this.gridPos.ReadOnly = true;
            this.gridPos.RowHeadersVisible = false;
            this.gridPos.RowTemplate.Height = 23;
            this.gridPos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridPos.Size = new System.Drawing.Size(901, 357);
            this.gridPos.TabIndex = 4;
            this.gridPos.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPos_CellEnter);
            this.gridPos.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridPos_CellMouseDown);
            // 
            // tpgEmployee
            // 
            this.tpgEmployee.Controls.Add(this.gridEmployee);
            this.tpgEmployee.Location = new System.Drawing.Point(4, 22);
            this.tpgEmployee.Name = "tpgEmployee";
            this.tpgEmployee.Padding = new System.Windows.Forms.Padding(3);
            this.tpgEmployee.Size = new System.Drawing.Size(907, 363);
            this.tpgEmployee.TabIndex = 2;
            this.tpgEmployee.Text = "营业员销售报表";
            this.tpgEmployee.UseVisualStyleBackColor = true;
            // 
            // gridEmployee
            // 
            this.gridEmployee.AllowUserToAddRows = false;
            this.gridEmployee.AllowUserToResizeRows = false;
            this.gridEmployee.BackgroundColor = System.Drawing.Color.White;
            this.gridEmployee.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridEmployee.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridEmployee.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEmployee.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.G3销售日期,
            this.G3营业员编码,
            this.G3营业员姓名,
            this.G3数量,
            this.G3应收金额,
            this.G3实收金额,
            this.FDisAmount,
            this.G3折扣金额});
            this.gridEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEmployee.Location = new System.Drawing.Point(3, 3);
            this.gridEmployee.Name = "gridEmployee";
            this.gridEmployee.ReadOnly = true;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridEmployee.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridEmployee.RowHeadersVisible = false;
            this.gridEmployee.RowTemplate.Height = 23;
            this.gridEmployee.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridEmployee.Size = new System.Drawing.Size(901, 357);
            this.gridEmployee.TabIndex = 3;
            // 
            // G3销售日期
            // 
            this.G3销售日期.DataPropertyName = "pposdate";
            this.G3销售日期.FillWeight = 120F;
            this.G3销售日期.HeaderText = "销售日期";
            this.G3销售日期.MinimumWidth = 30;
            this.G3销售日期.Name = "G3销售日期";
            this.G3销售日期.ReadOnly = true;
            this.G3销售日期.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G3营业员编码
            // 
            this.G3营业员编码.DataPropertyName = "emzdm";
            this.G3营业员编码.FillWeight = 120F;
            this.G3营业员编码.HeaderText = "营业员编号";
            this.G3营业员编码.MinimumWidth = 30;
            this.G3营业员编码.Name = "G3营业员编码";
            this.G3营业员编码.ReadOnly = true;
            this.G3营业员编码.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G3营业员姓名
            // 
            this.G3营业员姓名.DataPropertyName = "emmc";
            this.G3营业员姓名.FillWeight = 120F;
            this.G3营业员姓名.HeaderText = "营业员姓名";
            this.G3营业员姓名.MinimumWidth = 30;
            this.G3营业员姓名.Name = "G3营业员姓名";
            this.G3营业员姓名.ReadOnly = true;
            this.G3营业员姓名.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G3数量
            // 
            this.G3数量.DataPropertyName = "mfqty";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.G3数量.DefaultCellStyle = dataGridViewCellStyle4;
            this.G3数量.FillWeight = 120F;
            this.G3数量.HeaderText = "数量";
            this.G3数量.MinimumWidth = 30;
            this.G3数量.Name = "G3数量";
            this.G3数量.ReadOnly = true;
            this.G3数量.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G3应收金额
            // 
            this.G3应收金额.DataPropertyName = "famount";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "#0.00##";
            this.G3应收金额.DefaultCellStyle = dataGridViewCellStyle5;
            this.G3应收金额.FillWeight = 120F;
            this.G3应收金额.HeaderText = "应收金额";
            this.G3应收金额.MinimumWidth = 30;
            this.G3应收金额.Name = "G3应收金额";
            this.G3应收金额.ReadOnly = true;
            this.G3应收金额.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G3实收金额
            // 
            this.G3实收金额.DataPropertyName = "factualamount";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "#0.00##";
            this.G3实收金额.DefaultCellStyle = dataGridViewCellStyle6;
            this.G3实收金额.FillWeight = 120F;
            this.G3实收金额.HeaderText = "实收金额";
            this.G3实收金额.MinimumWidth = 30;
            this.G3实收金额.Name = "G3实收金额";
            this.G3实收金额.ReadOnly = true;
            this.G3实收金额.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FDisAmount
            // 
            this.FDisAmount.DataPropertyName = "FDisAmount";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "#0.00##";
            this.FDisAmount.DefaultCellStyle = dataGridViewCellStyle7;
            this.FDisAmount.HeaderText = "折扣金额";
            this.FDisAmount.Name = "FDisAmount";
            this.FDisAmount.ReadOnly = true;
            // 
            // G3折扣金额
            // 
            this.G3折扣金额.DataPropertyName = "freduceamount";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "#0.00##";
            this.G3折扣金额.DefaultCellStyle = dataGridViewCellStyle8;
            this.G3折扣金额.FillWeight = 120F;
            this.G3折扣金额.HeaderText = "优惠金额";
            this.G3折扣金额.MinimumWidth = 30;
            this.G3折扣金额.Name = "G3折扣金额";
            this.G3折扣金额.ReadOnly = true;
            this.G3折扣金额.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tpgHandlers
            // 
            this.tpgHandlers.Controls.Add(this.gridHandler);
            this.tpgHandlers.Location = new System.Drawing.Point(4, 22);
            this.tpgHandlers.Name = "tpgHandlers";
            this.tpgHandlers.Padding = new System.Windows.Forms.Padding(3);
            this.tpgHandlers.Size = new System.Drawing.Size(907, 363);
            this.tpgHandlers.TabIndex = 1;
            this.tpgHandlers.Text = "收银员销售报表";
            this.tpgHandlers.UseVisualStyleBackColor = true;
            // 
            // gridHandler
            // 
            this.gridHandler.AllowUserToAddRows = false;
            this.gridHandler.AllowUserToResizeRows = false;
            this.gridHandler.BackgroundColor = System.Drawing.Color.White;
            this.gridHandler.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridHandler.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.gridHandler.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHandler.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.G4销售日期,
            this.G4收银员编码,
            this.G4收银员姓名,
            this.G4数量,
            this.G4应收金额,
            this.G4实收金额,
            this.G3FDisAmount,
            this.G4折扣金额});
            this.gridHandler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHandler.Location = new System.Drawing.Point(3, 3);
            this.gridHandler.Name = "gridHandler";
            this.gridHandler.ReadOnly = true;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridHandler.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.gridHandler.RowHeadersVisible = false;
            this.gridHandler.RowTemplate.Height = 23;
            this.gridHandler.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridHandler.Size = new System.Drawing.Size(901, 357);
            this.gridHandler.TabIndex = 4;
            // 
            // G4销售日期
            // 
            this.G4销售日期.DataPropertyName = "pposdate";
            this.G4销售日期.FillWeight = 120F;
            this.G4销售日期.HeaderText = "销售日期";
            this.G4销售日期.MinimumWidth = 30;
            this.G4销售日期.Name = "G4销售日期";
            this.G4销售日期.ReadOnly = true;
            this.G4销售日期.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G4收银员编码
            // 
            this.G4收银员编码.DataPropertyName = "hazdm";
            this.G4收银员编码.FillWeight = 120F;
            this.G4收银员编码.HeaderText = "收银员编号";
            this.G4收银员编码.MinimumWidth = 30;
            this.G4收银员编码.Name = "G4收银员编码";
            this.G4收银员编码.ReadOnly = true;
            this.G4收银员编码.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G4收银员姓名
            // 
            this.G4收银员姓名.DataPropertyName = "hamc";
            this.G4收银员姓名.FillWeight = 120F;
            this.G4收银员姓名.HeaderText = "收银员姓名";
            this.G4收银员姓名.MinimumWidth = 30;
            this.G4收银员姓名.Name = "G4收银员姓名";
            this.G4收银员姓名.ReadOnly = true;
            this.G4收银员姓名.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G4数量
            // 
            this.G4数量.DataPropertyName = "mfqty";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.NullValue = null;
            this.G4数量.DefaultCellStyle = dataGridViewCellStyle11;
            this.G4数量.FillWeight = 120F;
            this.G4数量.HeaderText = "数量";
            this.G4数量.MinimumWidth = 30;
            this.G4数量.Name = "G4数量";
            this.G4数量.ReadOnly = true;
            this.G4数量.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G4应收金额
            // 
            this.G4应收金额.DataPropertyName = "famount";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "#0.00##";
            this.G4应收金额.DefaultCellStyle = dataGridViewCellStyle12;
            this.G4应收金额.FillWeight = 120F;
            this.G4应收金额.HeaderText = "应收金额";
            this.G4应收金额.MinimumWidth = 30;
            this.G4应收金额.Name = "G4应收金额";
            this.G4应收金额.ReadOnly = true;
            this.G4应收金额.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G4实收金额
            // 
            this.G4实收金额.DataPropertyName = "factualamount";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "#0.00##";
            this.G4实收金额.DefaultCellStyle = dataGridViewCellStyle13;
            this.G4实收金额.FillWeight = 120F;
            this.G4实收金额.HeaderText = "实收金额";
            this.G4实收金额.MinimumWidth = 30;
            this.G4实收金额.Name = "G4实收金额";
            this.G4实收金额.ReadOnly = true;
            this.G4实收金额.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G3FDisAmount
            // 
            this.G3FDisAmount.DataPropertyName = "FDisAmount";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "#0.00##";
            this.G3FDisAmount.DefaultCellStyle = dataGridViewCellStyle14;
            this.G3FDisAmount.HeaderText = "折扣金额";
            this.G3FDisAmount.Name = "G3FDisAmount";
            this.G3FDisAmount.ReadOnly = true;
            // 
            // G4折扣金额
            // 
            this.G4折扣金额.DataPropertyName = "freduceamount";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "#0.00##";
            this.G4折扣金额.DefaultCellStyle = dataGridViewCellStyle15;
            this.G4折扣金额.FillWeight = 120F;
            this.G4折扣金额.HeaderText = "优惠金额";
            this.G4折扣金额.MinimumWidth = 30;
            this.G4折扣金额.Name = "G4折扣金额";
            this.G4折扣金额.ReadOnly = true;
            this.G4折扣金额.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tpgClass
            // 
            this.tpgClass.Controls.Add(this.gridClass);
            this.tpgClass.Location = new System.Drawing.Point(4, 22);
            this.tpgClass.Name = "tpgClass";
            this.tpgClass.Padding = new System.Windows.Forms.Padding(3);
            this.tpgClass.Size = new System.Drawing.Size(907, 363);
            this.tpgClass.TabIndex = 3;
            this.tpgClass.Text = "交班单明细表";
            this.tpgClass.UseVisualStyleBackColor = true;
            // 
            // gridClass
            // 
            this.gridClass.AllowUserToAddRows = false;
            this.gridClass.BackgroundColor = System.Drawing.Color.White;
            this.gridClass.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridClass.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
            this.gridClass.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClassBillNo,
            this.FBillcode,
            this.G4hazdm,
            this.G4hamc,
            this.G4FAmount,
            this.G4FRealAmount,
            this.G4FDisAmount,
            this.G4FRedeceAmount,
            this.FClassName,
            this.FBillCount,
            this.BeginTime,
            this.EndTime,
            this.ClassDate,
            this.FBoxBeginAmount,
            this.FBoxEndAmount,
            this.FVIPSpareAmount,
            this.stbm,
            this.stmc,
            this.FInterfaceNo});
            this.gridClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridClass.Location = new System.Drawing.Point(3, 3);
            this.gridClass.Name = "gridClass";
            this.gridClass.ReadOnly = true;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridClass.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.gridClass.RowHeadersVisible = false;
            this.gridClass.RowTemplate.Height = 23;
            this.gridClass.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridClass.Size = new System.Drawing.Size(901, 357);
            this.gridClass.TabIndex = 5;
            this.gridClass.DoubleClick += new System.EventHandler(this.gridClass_DoubleClick);
            // 
            // ClassBillNo
            // 
            this.ClassBillNo.DataPropertyName = "ClassBillNo";
            this.ClassBillNo.FillWeight = 120F;
            this.ClassBillNo.HeaderText = "交班单号";
            this.ClassBillNo.MinimumWidth = 30;
            this.ClassBillNo.Name = "ClassBillNo";
            this.ClassBillNo.ReadOnly = true;
            this.ClassBillNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClassBillNo.Width = 120;
            // 
            // FBillcode
            // 
            this.FBillcode.DataPropertyName = "FBillcode";
            this.FBillcode.HeaderText = "NC单号";
            this.FBillcode.Name = "FBillcode";
            this.FBillcode.ReadOnly = true;
            // 
            // G4hazdm
            // 
            this.G4hazdm.DataPropertyName = "hazdm";
            this.G4hazdm.FillWeight = 120F;
            this.G4hazdm.HeaderText = "收银员编号";
            this.G4hazdm.MinimumWidth = 30;
            this.G4hazdm.Name = "G4hazdm";
            this.G4hazdm.ReadOnly = true;
            this.G4hazdm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G4hamc
            // 
            this.G4hamc.DataPropertyName = "hamc";
            this.G4hamc.FillWeight = 120F;
            this.G4hamc.HeaderText = "收银员姓名";
            this.G4hamc.MinimumWidth = 30;
            this.G4hamc.Name = "G4hamc";
            this.G4hamc.ReadOnly = true;
            this.G4hamc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // G4FAmount
            // 
            this.G4FAmount.DataPropertyName = "FAmount";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "#0.00##";
            this.G4FAmount.DefaultCellStyle = dataGridViewCellStyle18;
            this.G4FAmount.FillWeight = 80F;
            this.G4FAmount.HeaderText = "应收金额";
            this.G4FAmount.MinimumWidth = 30;
            this.G4FAmount.Name = "G4FAmount";
            this.G4FAmount.ReadOnly = true;
            this.G4FAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.G4FAmount.Width = 80;
            // 
            // G4FRealAmount
            // 
            this.G4FRealAmount.DataPropertyName = "FRealAmount";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "#0.00##";
            this.G4FRealAmount.DefaultCellStyle = dataGridViewCellStyle19;
            this.G4FRealAmount.FillWeight = 80F;
            this.G4FRealAmount.HeaderText = "实收金额";
            this.G4FRealAmount.MinimumWidth = 30;
            this.G4FRealAmount.Name = "G4FRealAmount";
            this.G4FRealAmount.ReadOnly = true;
            this.G4FRealAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.G4FRealAmount.Width = 80;
            // 
            // G4FDisAmount
            // 
            this.G4FDisAmount.DataPropertyName = "FDisAmount";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "#0.00##";
            this.G4FDisAmount.DefaultCellStyle = dataGridViewCellStyle20;
            this.G4FDisAmount.FillWeight = 80F;
            this.G4FDisAmount.HeaderText = "折扣金额";
            this.G4FDisAmount.Name = "G4FDisAmount";
            this.G4FDisAmount.ReadOnly = true;
            this.G4FDisAmount.Width = 80;
            // 
            // G4FRedeceAmount
            // 
            this.G4FRedeceAmount.DataPropertyName = "FRedeceAmount";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "#0.00##";
            this.G4FRedeceAmount.DefaultCellStyle = dataGridViewCellStyle21;
            this.G4FRedeceAmount.FillWeight = 80F;
            this.G4FRedeceAmount.HeaderText = "优惠金额";
            this.G4FRedeceAmount.MinimumWidth = 30;
            this.G4FRedeceAmount.Name = "G4FRedeceAmount";
            this.G4FRedeceAmount.ReadOnly = true;
            this.G4FRedeceAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.G4FRedeceAmount.Width = 80;
            // 
            // FClassName
            // 
            this.FClassName.DataPropertyName = "FClassName";
            this.FClassName.HeaderText = "班次";
            this.FClassName.Name = "FClassName";
            this.FClassName.ReadOnly = true;
            // 
            // FBillCount
            // 
            this.FBillCount.DataPropertyName = "FBillCount";
            this.FBillCount.FillWeight = 80F;
            this.FBillCount.HeaderText = "总单数";
            this.FBillCount.Name = "FBillCount";
            this.FBillCount.ReadOnly = true;
            this.FBillCount.Width = 80;
            // 
            // BeginTime
            // 
            this.BeginTime.DataPropertyName = "BeginTime";
            this.BeginTime.FillWeight = 140F;
            this.BeginTime.HeaderText = "开始时间 ";
            this.BeginTime.Name = "BeginTime";
            this.BeginTime.ReadOnly = true;
            this.BeginTime.Width = 120;
            // 
            // EndTime
            // 
            this.EndTime.DataPropertyName = "EndTime";
            this.EndTime.FillWeight = 140F;
            this.EndTime.HeaderText = "结束时间";
            this.EndTime.Name = "EndTime";
            this.EndTime.ReadOnly = true;
            this.EndTime.Width = 120;
            // 
            // ClassDate
            // 
            this.ClassDate.DataPropertyName = "ClassDate";
            this.ClassDate.HeaderText = "日期";
            this.ClassDate.Name = "ClassDate";
            this.ClassDate.ReadOnly = true;
            // 
            // FBoxBeginAmount
            // 
            this.FBoxBeginAmount.DataPropertyName = "FBoxBeginAmount";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "#0.00##";
            this.FBoxBeginAmount.DefaultCellStyle = dataGridViewCellStyle22;
            this.FBoxBeginAmount.FillWeight = 80F;
            this.FBoxBeginAmount.HeaderText = "当班钱箱金额";
            this.FBoxBeginAmount.Name = "FBoxBeginAmount";
            this.FBoxBeginAmount.ReadOnly = true;
            // 
            // FBoxEndAmount
            // 
            this.FBoxEndAmount.DataPropertyName = "FBoxEndAmount";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "#0.00##";
            this.FBoxEndAmount.DefaultCellStyle = dataGridViewCellStyle23;
            this.FBoxEndAmount.FillWeight = 80F;
            this.FBoxEndAmount.HeaderText = "交班钱箱金额";
            this.FBoxEndAmount.Name = "FBoxEndAmount";
            this.FBoxEndAmount.ReadOnly = true;
            // 
            // FVIPSpareAmount
            // 
            this.FVIPSpareAmount.DataPropertyName = "FVIPSpareAmount";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "#0.00##";
            this.FVIPSpareAmount.DefaultCellStyle = dataGridViewCellStyle24;
            this.FVIPSpareAmount.FillWeight = 80F;
            this.FVIPSpareAmount.HeaderText = "会员充值金额";
            this.FVIPSpareAmount.Name = "FVIPSpareAmount";
            this.FVIPSpareAmount.ReadOnly = true;
            // 
            // stbm
            // 
            this.stbm.DataPropertyName = "stbm";
            this.stbm.HeaderText = "分店编码";
            this.stbm.Name = "stbm";
            this.stbm.ReadOnly = true;
            // 
            // stmc
            // 
            this.stmc.DataPropertyName = "stmc";
            this.stmc.HeaderText = "分店名称";
            this.stmc.Name = "stmc";
            this.stmc.ReadOnly = true;
            // 
            // FInterfaceNo
            // 
            this.FInterfaceNo.DataPropertyName = "FInterfaceNo";
            this.FInterfaceNo.HeaderText = "关联财务单号";
            this.FInterfaceNo.Name = "FInterfaceNo";
            this.FInterfaceNo.ReadOnly = true;
            this.FInterfaceNo.Width = 120;
            // 
            // tpgPosPay
            // 
            this.tpgPosPay.Controls.Add(this.gridPosPay);
            this.tpgPosPay.Location = new System.Drawing.Point(4, 22);
            this.tpgPosPay.Name = "tpgPosPay";
            this.tpgPosPay.Padding = new System.Windows.Forms.Padding(3);
            this.tpgPosPay.Size = new System.Drawing.Size(907, 363);
            this.tpgPosPay.TabIndex = 4;
            this.tpgPosPay.Text = "付款方式明细";
            this.tpgPosPay.UseVisualStyleBackColor = true;
            // 
            // gridPosPay
            // 
            this.gridPosPay.AllowUserToAddRows = false;
            this.gridPosPay.AllowUserToResizeRows = false;
            this.gridPosPay.BackgroundColor = System.Drawing.Color.White;
            this.gridPosPay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPosPay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle25;
            this.gridPosPay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPosPay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.mCaption,
            this.POS_PayJe,
            this.dataGridViewTextBoxColumn24,
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn27,
            this.POS_CardNo,
            this.POS_Trace,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewTextBoxColumn18,
            this.dataGridViewTextBoxColumn19});
            this.gridPosPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPosPay.Location = new System.Drawing.Point(3, 3);
            this.gridPosPay.Name = "gridPosPay";
            this.gridPosPay.ReadOnly = true;
            this.gridPosPay.RowHeadersVisible = false;
            this.gridPosPay.RowTemplate.Height = 23;
            this.gridPosPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridPosPay.Size = new System.Drawing.Size(901, 357);
            this.gridPosPay.TabIndex = 5;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "KInterID";
            this.dataGridViewTextBoxColumn1.HeaderText = "KInterID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "ClassBillNo";
            this.dataGridViewTextBoxColumn2.HeaderText = "班次编号";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 60;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 120;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "PBillNo";
            this.dataGridViewTextBoxColumn3.HeaderText = "单号";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 120;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "PPOSTime";
            this.dataGridViewTextBoxColumn4.HeaderText = "时间";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 120;
            // 
            // mCaption
            // 
            this.mCaption.DataPropertyName = "mCaption";
            this.mCaption.HeaderText = "付款方式";
            this.mCaption.Name = "mCaption";
            this.mCaption.ReadOnly = true;
            this.mCaption.Width = 120;
            // 
            // POS_PayJe
            // 
            this.POS_PayJe.DataPropertyName = "POS_PayJe";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "#0.00";
            dataGridViewCellStyle26.NullValue = null;
            this.POS_PayJe.DefaultCellStyle = dataGridViewCellStyle26;
            this.POS_PayJe.HeaderText = "付款金额";
            this.POS_PayJe.Name = "POS_PayJe";
            this.POS_PayJe.ReadOnly = true;
            this.POS_PayJe.Width = 80;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.DataPropertyName = "PAmount";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.Format = "#0.00";
            this.dataGridViewTextBoxColumn24.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewTextBoxColumn24.HeaderText = "本单应收合计";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.DataPropertyName = "PRealAmount";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.Format = "#0.00";
            this.dataGridViewTextBoxColumn25.DefaultCellStyle = dataGridViewCellStyle28;
            this.dataGridViewTextBoxColumn25.HeaderText = "本单实收合计";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.DataPropertyName = "PDisAmount";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.Format = "#0.00";
            this.dataGridViewTextBoxColumn26.DefaultCellStyle = dataGridViewCellStyle29;
            this.dataGridViewTextBoxColumn26.HeaderText = "本单折扣合计";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.DataPropertyName = "PReduceAmount";
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle30.Format = "#0.00";
            this.dataGridViewTextBoxColumn27.DefaultCellStyle = dataGridViewCellStyle30;
            this.dataGridViewTextBoxColumn27.HeaderText = "本单优惠金额";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            // 
            // POS_CardNo
            // 
            this.POS_CardNo.DataPropertyName = "POS_CardNo";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.POS_CardNo.DefaultCellStyle = dataGridViewCellStyle31;
            this.POS_CardNo.HeaderText = "银行卡号";
            this.POS_CardNo.Name = "POS_CardNo";
            this.POS_CardNo.ReadOnly = true;
            this.POS_CardNo.Width = 140;
            // 
            // POS_Trace
            // 
            this.POS_Trace.DataPropertyName = "POS_Trace";
            this.POS_Trace.HeaderText = "银联凭证号";
            this.POS_Trace.Name = "POS_Trace";
            this.POS_Trace.ReadOnly = true;
            this.POS_Trace.Width = 90;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.DataPropertyName = "CardNo";
            this.dataGridViewTextBoxColumn20.HeaderText = "会员卡号";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.DataPropertyName = "UserName";
            this.dataGridViewTextBoxColumn21.HeaderText = "会员姓名";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            this.dataGridViewTextBoxColumn21.Width = 80;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.DataPropertyName = "stmc";
            this.dataGridViewTextBoxColumn17.HeaderText = "分店名称";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Width = 120;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.DataPropertyName = "VIP_Integral";
            this.dataGridViewTextBoxColumn23.HeaderText = "本单积分";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.DataPropertyName = "hazdm";
            this.dataGridViewTextBoxColumn18.HeaderText = "收银员编码";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.Width = 110;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.DataPropertyName = "hamc";
            this.dataGridViewTextBoxColumn19.HeaderText = "收银员";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.Width = 80;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridVIPSpareJe);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(907, 363);
            this.tabPage1.TabIndex = 5;
            this.tabPage1.Text = "会员充值查询";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gridVIPSpareJe
            // 
            this.gridVIPSpareJe.AllowUserToAddRows = false;
            this.gridVIPSpareJe.AllowUserToResizeRows = false;
            this.gridVIPSpareJe.BackgroundColor = System.Drawing.Color.White;
            this.gridVIPSpareJe.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle32.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle32.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle32.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle32.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle32.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle32.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridVIPSpareJe.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle32;
            this.gridVIPSpareJe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridVIPSpareJe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn28,
            this.dataGridViewTextBoxColumn31,
            this.dataGridViewTextBoxColumn32,
            this.emzdm,
            this.emmc});
            this.gridVIPSpareJe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridVIPSpareJe.Location = new System.Drawing.Point(3, 3);
            this.gridVIPSpareJe.Name = "gridVIPSpareJe";
            this.gridVIPSpareJe.ReadOnly = true;
            this.gridVIPSpareJe.RowHeadersVisible = false;
            this.gridVIPSpareJe.RowTemplate.Height = 23;
            this.gridVIPSpareJe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridVIPSpareJe.Size = new System.Drawing.Size(901, 357);
            this.gridVIPSpareJe.TabIndex = 6;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "KInterID";
            this.dataGridViewTextBoxColumn5.HeaderText = "KInterID";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "ClassBillNo";
            this.dataGridViewTextBoxColumn6.HeaderText = "班次编号";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 60;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 120;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "FBillNo";
            this.dataGridViewTextBoxColumn7.HeaderText = "单号";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 120;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "mDate";
            this.dataGridViewTextBoxColumn8.HeaderText = "时间";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 120;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "mCaption";
            this.dataGridViewTextBoxColumn9.HeaderText = "付款方式";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 120;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "mVIPSpareJe";
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle33.Format = "#0.00";
            dataGridViewCellStyle33.NullValue = null;
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle33;
            this.dataGridViewTextBoxColumn10.HeaderText = "充值金额";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 80;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "mActualAmount";
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle34.Format = "#0.00";
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle34;
            this.dataGridViewTextBoxColumn12.HeaderText = "实收金额";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.DataPropertyName = "CardNo";
            this.dataGridViewTextBoxColumn22.HeaderText = "会员卡号";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn28
            // 
            this.dataGridViewTextBoxColumn28.DataPropertyName = "UserName";
            this.dataGridViewTextBoxColumn28.HeaderText = "会员姓名";
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn28.ReadOnly = true;
            this.dataGridViewTextBoxColumn28.Width = 80;
            // 
            // dataGridViewTextBoxColumn31
            // 
            this.dataGridViewTextBoxColumn31.DataPropertyName = "hazdm";
            this.dataGridViewTextBoxColumn31.HeaderText = "收银员编码";
            this.dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            this.dataGridViewTextBoxColumn31.ReadOnly = true;
            this.dataGridViewTextBoxColumn31.Width = 110;
            // 
            // dataGridViewTextBoxColumn32
            // 
            this.dataGridViewTextBoxColumn32.DataPropertyName = "hamc";
            this.dataGridViewTextBoxColumn32.HeaderText = "收银员";
            this.dataGridViewTextBoxColumn32.Name = "dataGridViewTextBoxColumn32";
            this.dataGridViewTextBoxColumn32.ReadOnly = true;
            this.dataGridViewTextBoxColumn32.Width = 80;
            // 
            // emzdm
            // 
            this.emzdm.DataPropertyName = "emzdm";
            this.emzdm.FillWeight = 90F;
            this.emzdm.HeaderText = "营业员编码";
            this.emzdm.Name = "emzdm";
            this.emzdm.ReadOnly = true;
            // 
            // emmc
            // 
            this.emmc.DataPropertyName = "emmc";
            this.emmc.FillWeight = 90F;
            this.emmc.HeaderText = "营业员姓名";
            this.emmc.Name = "emmc";
            this.emmc.ReadOnly = true;
            // 
            // tpg_BillList
            // 
            this.tpg_BillList.Controls.Add(this.gridPosBillList);
            this.tpg_BillList.Location = new System.Drawing.Point(4, 22);
            this.tpg_BillList.Name = "tpg_BillList";
            this.tpg_BillList.Padding = new System.Windows.Forms.Padding(3);
            this.tpg_BillList.Size = new System.Drawing.Size(907, 363);
            this.tpg_BillList.TabIndex = 6;
            this.tpg_BillList.Text = "单据列表";
            this.tpg_BillList.UseVisualStyleBackColor = true;
            // 
            // gridPosBillList
            // 
            this.gridPosBillList.AllowUserToAddRows = false;
            this.gridPosBillList.AllowUserToResizeRows = false;
            this.gridPosBillList.BackgroundColor = System.Drawing.Color.White;
            this.gridPosBillList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle35.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle35.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle35.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle35.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle35.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle35.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPosBillList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle35;
            this.gridPosBillList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPosBillList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FIndex,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn29,
            this.dataGridViewTextBoxColumn30,
            this.dataGridViewTextBoxColumn33,
            this.CardNo1,
            this.UserName1,
            this.emmc1,
            this.hamc1});
            this.gridPosBillList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPosBillList.Location = new System.Drawing.Point(3, 3);
            this.gridPosBillList.Name = "gridPosBillList";
            this.gridPosBillList.ReadOnly = true;
            dataGridViewCellStyle36.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle36.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle36.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle36.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle36.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle36.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPosBillList.RowHeadersDefaultCellStyle = dataGridViewCellStyle36;
            this.gridPosBillList.RowHeadersVisible = false;
            this.gridPosBillList.RowTemplate.Height = 23;
            this.gridPosBillList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPosBillList.Size = new System.Drawing.Size(901, 357);
            this.gridPosBillList.TabIndex = 4;
            // 
            // FIndex
            // 
            this.FIndex.DataPropertyName = "FIndex";
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.FIndex.DefaultCellStyle = dataGridViewCellStyle37;
            this.FIndex.HeaderText = "序号";
            this.FIndex.Name = "FIndex";
            this.FIndex.ReadOnly = true;
            this.FIndex.Width = 60;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "ClassBillNo";
            this.dataGridViewTextBoxColumn14.FillWeight = 120F;
            this.dataGridViewTextBoxColumn14.HeaderText = "交班单据";
            this.dataGridViewTextBoxColumn14.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn14.Width = 130;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.DataPropertyName = "PBillNo";
            this.dataGridViewTextBoxColumn13.FillWeight = 120F;
            this.dataGridViewTextBoxColumn13.HeaderText = "单据编号";
            this.dataGridViewTextBoxColumn13.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn13.Width = 130;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "pposdate";
            this.dataGridViewTextBoxColumn11.FillWeight = 120F;
            this.dataGridViewTextBoxColumn11.HeaderText = "销售日期";
            this.dataGridViewTextBoxColumn11.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn11.Width = 110;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DataPropertyName = "mfqty";
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle38;
            this.dataGridViewTextBoxColumn15.FillWeight = 120F;
            this.dataGridViewTextBoxColumn15.HeaderText = "数量";
            this.dataGridViewTextBoxColumn15.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn15.Width = 90;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.DataPropertyName = "famount";
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle39.Format = "#0.00##";
            this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle39;
            this.dataGridViewTextBoxColumn16.FillWeight = 120F;
            this.dataGridViewTextBoxColumn16.HeaderText = "应收金额";
            this.dataGridViewTextBoxColumn16.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn16.Width = 90;
            // 
            // dataGridViewTextBoxColumn29
            // 
            this.dataGridViewTextBoxColumn29.DataPropertyName = "factualamount";
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle40.Format = "#0.00##";
            this.dataGridViewTextBoxColumn29.DefaultCellStyle = dataGridViewCellStyle40;
            this.dataGridViewTextBoxColumn29.FillWeight = 120F;
            this.dataGridViewTextBoxColumn29.HeaderText = "实收金额";
            this.dataGridViewTextBoxColumn29.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn29.Name = "dataGridViewTextBoxColumn29";
            this.dataGridViewTextBoxColumn29.ReadOnly = true;
            this.dataGridViewTextBoxColumn29.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn29.Width = 90;
            // 
            // dataGridViewTextBoxColumn30
            // 
            this.dataGridViewTextBoxColumn30.DataPropertyName = "FDisAmount";
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle41.Format = "#0.00##";
            this.dataGridViewTextBoxColumn30.DefaultCellStyle = dataGridViewCellStyle41;
            this.dataGridViewTextBoxColumn30.HeaderText = "折扣金额";
            this.dataGridViewTextBoxColumn30.Name = "dataGridViewTextBoxColumn30";
            this.dataGridViewTextBoxColumn30.ReadOnly = true;
            this.dataGridViewTextBoxColumn30.Width = 90;
            // 
            // dataGridViewTextBoxColumn33
            // 
            this.dataGridViewTextBoxColumn33.DataPropertyName = "freduceamount";
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle42.Format = "#0.00##";
            this.dataGridViewTextBoxColumn33.DefaultCellStyle = dataGridViewCellStyle42;
            this.dataGridViewTextBoxColumn33.FillWeight = 120F;
            this.dataGridViewTextBoxColumn33.HeaderText = "优惠金额";
            this.dataGridViewTextBoxColumn33.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            this.dataGridViewTextBoxColumn33.ReadOnly = true;
            this.dataGridViewTextBoxColumn33.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn33.Width = 90;
            // 
            // CardNo1
            // 
            this.CardNo1.DataPropertyName = "mobile";
            this.CardNo1.FillWeight = 120F;
            this.CardNo1.HeaderText = "手机号";
            this.CardNo1.Name = "CardNo1";
            this.CardNo1.ReadOnly = true;
            // 
            // UserName1
            // 
            this.UserName1.DataPropertyName = "vipName";
            this.UserName1.FillWeight = 90F;
            this.UserName1.HeaderText = "会员名称";
            this.UserName1.Name = "UserName1";
            this.UserName1.ReadOnly = true;
            // 
            // emmc1
            // 
            this.emmc1.DataPropertyName = "emmc";
            this.emmc1.FillWeight = 90F;
            this.emmc1.HeaderText = "营业员";
            this.emmc1.Name = "emmc1";
            this.emmc1.ReadOnly = true;
            // 
            // hamc1
            // 
            this.hamc1.DataPropertyName = "hamc";
            this.hamc1.FillWeight = 90F;
            this.hamc1.HeaderText = "收银员";
            this.hamc1.Name = "hamc1";
            this.hamc1.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 26);
            // 
            // ToolStripMenuItem
            // 
            this.ToolStripMenuItem.Name = "ToolStripMenuItem";
            this.ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItem.Text = "更改上传标识";
            this.ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // g1KInterID
            // 
            this.g1KInterID.DataPropertyName = "KInterID";
            this.g1KInterID.HeaderText = "KInterID";
            this.g1KInterID.Name = "g1KInterID";
            this.g1KInterID.ReadOnly = true;
            this.g1KInterID.Visible = false;
            // 
            // dClassBillNo
            // 
            this.dClassBillNo.DataPropertyName = "ClassBillNo";
            this.dClassBillNo.HeaderText = "班次编号";
            this.dClassBillNo.MinimumWidth = 60;
            this.dClassBillNo.Name = "dClassBillNo";
            this.dClassBillNo.ReadOnly = true;
            this.dClassBillNo.Width = 120;
            // 
            // PPOSTime
            // 
            this.PPOSTime.DataPropertyName = "PPOSTime";
            this.PPOSTime.HeaderText = "时间";
            this.PPOSTime.Name = "PPOSTime";
            this.PPOSTime.ReadOnly = true;
            this.PPOSTime.Width = 120;
            // 
            // FNumber
            // 
            this.FNumber.DataPropertyName = "FNumber";
            this.FNumber.HeaderText = "商品编码";
            this.FNumber.Name = "FNumber";
            this.FNumber.ReadOnly = true;
            this.FNumber.Width = 80;
            // 
            // prtm
            // 
            this.prtm.DataPropertyName = "prtm";
            this.prtm.HeaderText = "商品条码";
            this.prtm.Name = "prtm";
            this.prtm.ReadOnly = true;
            this.prtm.Width = 120;
            // 
            // prmc
            // 
            this.prmc.DataPropertyName = "prmc";
            this.prmc.HeaderText = "商品名称";
            this.prmc.Name = "prmc";
            this.prmc.ReadOnly = true;
            this.prmc.Width = 200;
            // 
            // ggxh
            // 
            this.ggxh.DataPropertyName = "ggxh";
            this.ggxh.HeaderText = "规格型号";
            this.ggxh.Name = "ggxh";
            this.ggxh.ReadOnly = true;
            this.ggxh.Width = 80;
            // 
            // UnitName
            // 
            this.UnitName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.UnitName.DataPropertyName = "UnitName";
            this.UnitName.HeaderText = "单位";
            this.UnitName.MinimumWidth = 60;
            this.UnitName.Name = "UnitName";
            this.UnitName.ReadOnly = true;
            this.UnitName.Width = 60;
            // 
            // mFActualPrice
            // 
            this.mFActualPrice.DataPropertyName = "mFActualPrice";
            this.mFActualPrice.HeaderText = "现价";
            this.mFActualPrice.Name = "mFActualPrice";
            this.mFActualPrice.ReadOnly = true;
            this.mFActualPrice.Width = 60;
            // 
            // mFQty
            // 
            this.mFQty.DataPropertyName = "mFQty";
            this.mFQty.HeaderText = "数量";
            this.mFQty.Name = "mFQty";
            this.mFQty.ReadOnly = true;
            this.mFQty.Width = 60;
            // 
            // gift
            // 
            this.gift.DataPropertyName = "gift";
            this.gift.HeaderText = "赠品";
            this.gift.Name = "gift";
            this.gift.ReadOnly = true;
            // 
            // mFActualAmount
            // 
            this.mFActualAmount.DataPropertyName = "mFActualAmount";
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle43.Format = "#0.00##";
            this.mFActualAmount.DefaultCellStyle = dataGridViewCellStyle43;
            this.mFActualAmount.HeaderText = "实收金额";
            this.mFActualAmount.Name = "mFActualAmount";
            this.mFActualAmount.ReadOnly = true;
            this.mFActualAmount.Width = 80;
            // 
            // mFDiscount
            // 
            this.mFDiscount.DataPropertyName = "mFDiscount";
            this.mFDiscount.HeaderText = "折扣";
            this.mFDiscount.Name = "mFDiscount";
            this.mFDiscount.ReadOnly = true;
            this.mFDiscount.Width = 80;
            // 
            // PBillNo
            // 
            this.PBillNo.DataPropertyName = "PBillNo";
            this.PBillNo.HeaderText = "单号";
            this.PBillNo.Name = "PBillNo";
            this.PBillNo.ReadOnly = true;
            this.PBillNo.Width = 120;
            // 
            // mFAmount
            // 
            this.mFAmount.DataPropertyName = "mFAmount";
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle44.Format = "#0.00##";
            this.mFAmount.DefaultCellStyle = dataGridViewCellStyle44;
            this.mFAmount.HeaderText = "应收金额";
            this.mFAmount.Name = "mFAmount";
            this.mFAmount.ReadOnly = true;
            this.mFAmount.Width = 80;
            // 
            // mFPrice
            // 
            this.mFPrice.DataPropertyName = "mFPrice";
            this.mFPrice.HeaderText = "原价";
            this.mFPrice.Name = "mFPrice";
            this.mFPrice.ReadOnly = true;
            this.mFPrice.Width = 80;
            // 
            // mFDisAmount
            // 
            this.mFDisAmount.DataPropertyName = "mFDisAmount";
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle45.Format = "#0.00##";
            this.mFDisAmount.DefaultCellStyle = dataGridViewCellStyle45;
            this.mFDisAmount.HeaderText = "折扣金额";
            this.mFDisAmount.Name = "mFDisAmount";
            this.mFDisAmount.ReadOnly = true;
            this.mFDisAmount.Width = 80;
            // 
            // mFReduceAmount
            // 
            this.mFReduceAmount.DataPropertyName = "mFReduceAmount";
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle46.Format = "#0.00##";
            this.mFReduceAmount.DefaultCellStyle = dataGridViewCellStyle46;
            this.mFReduceAmount.HeaderText = "优惠金额";
            this.mFReduceAmount.Name = "mFReduceAmount";
            this.mFReduceAmount.ReadOnly = true;
            this.mFReduceAmount.Width = 80;
            // 
            // stmc1
            // 
            this.stmc1.DataPropertyName = "stmc";
            this.stmc1.HeaderText = "分店名称";
            this.stmc1.Name = "stmc1";
            this.stmc1.ReadOnly = true;
            this.stmc1.Width = 120;
            // 
            // hazdm
            // 
            this.hazdm.DataPropertyName = "hazdm";
            this.hazdm.HeaderText = "收银员编码";
            this.hazdm.Name = "hazdm";
            this.hazdm.ReadOnly = true;
            this.hazdm.Width = 110;
            // 
            // hamc
            // 
            this.hamc.DataPropertyName = "hamc";
            this.hamc.HeaderText = "收银员";
            this.hamc.Name = "hamc";
            this.hamc.ReadOnly = true;
            this.hamc.Width = 80;
            // 
            // CardNo
            // 
            this.CardNo.DataPropertyName = "CardNo";
            this.CardNo.HeaderText = "会员卡号";
            this.CardNo.Name = "CardNo";
            this.CardNo.ReadOnly = true;
            // 
            // UserName
            // 
            this.UserName.DataPropertyName = "vipName";
            this.UserName.HeaderText = "会员姓名";
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            this.UserName.Width = 80;
            // 
            // mobile
            // 
            this.mobile.DataPropertyName = "mobile";
            this.mobile.HeaderText = "会员电话";
            this.mobile.Name = "mobile";
            this.mobile.ReadOnly = true;
            this.mobile.Width = 110;
            // 
            // VIP_Integral
            // 
            this.VIP_Integral.DataPropertyName = "VIP_Integral";
            this.VIP_Integral.HeaderText = "本单积分";
            this.VIP_Integral.Name = "VIP_Integral";
            this.VIP_Integral.ReadOnly = true;
            // 
            // PAmount
            // 
            this.PAmount.DataPropertyName = "PAmount";
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle47.Format = "#0.00";
            this.PAmount.DefaultCellStyle = dataGridViewCellStyle47;
            this.PAmount.HeaderText = "本单应收合计";
            this.PAmount.Name = "PAmount";
            this.PAmount.ReadOnly = true;
            this.PAmount.Width = 110;
            // 
            // PRealAmount
            // 
            this.PRealAmount.DataPropertyName = "PRealAmount";
            dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle48.Format = "#0.00";
            this.PRealAmount.DefaultCellStyle = dataGridViewCellStyle48;
            this.PRealAmount.HeaderText = "本单实收合计";
            this.PRealAmount.Name = "PRealAmount";
            this.PRealAmount.ReadOnly = true;
            this.PRealAmount.Width = 110;
            // 
            // PDisAmount
            // 
            this.PDisAmount.DataPropertyName = "PDisAmount";
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle49.Format = "#0.00";
            this.PDisAmount.DefaultCellStyle = dataGridViewCellStyle49;
            this.PDisAmount.HeaderText = "本单折扣合计";
            this.PDisAmount.Name = "PDisAmount";
            this.PDisAmount.ReadOnly = true;
            this.PDisAmount.Width = 110;
            // 
            // PReduceAmount
            // 
            this.PReduceAmount.DataPropertyName = "PReduceAmount";
            dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle50.Format = "#0.00";
            this.PReduceAmount.DefaultCellStyle = dataGridViewCellStyle50;
            this.PReduceAmount.HeaderText = "本单优惠金额";
            this.PReduceAmount.Name = "PReduceAmount";
            this.PReduceAmount.ReadOnly = true;
            this.PReduceAmount.Width = 110;
            // 
            // K_UpBz
            // 
            this.K_UpBz.DataPropertyName = "K_UpBz";
            this.K_UpBz.HeaderText = "上传标识";
            this.K_UpBz.Name = "K_UpBz";
            this.K_UpBz.ReadOnly = true;
            this.K_UpBz.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.K_UpBz.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.K_UpBz.Width = 90;
            // 
            // MEntryID
            // 
            this.MEntryID.DataPropertyName = "MEntryID";
            this.MEntryID.HeaderText = "详细ID";
            this.MEntryID.Name = "MEntryID";
            this.MEntryID.ReadOnly = true;
            this.MEntryID.Visible = false;
            // 
            // mFPOSType
            // 
            this.mFPOSType.DataPropertyName = "mFPOSType";
            this.mFPOSType.HeaderText = "mFPOSType";
            this.mFPOSType.Name = "mFPOSType";
            this.mFPOSType.ReadOnly = true;
            this.mFPOSType.Visible = false;
            // 
            // mFPromType
            // 
            this.mFPromType.DataPropertyName = "mFPromType";
            this.mFPromType.HeaderText = "详细类型";
            this.mFPromType.Name = "mFPromType";
            this.mFPromType.ReadOnly = true;
            this.mFPromType.Visible = false;
            // 
            // sourceRowId
            // 
            this.sourceRowId.DataPropertyName = "sourceRowId";
            this.sourceRowId.HeaderText = "来源Id";
            this.sourceRowId.Name = "sourceRowId";
            this.sourceRowId.ReadOnly = true;
            this.sourceRowId.Visible = false;
            // 
            // rowId
            // 
            this.rowId.DataPropertyName = "rowId";
            this.rowId.HeaderText = "数据ID";
            this.rowId.Name = "rowId";
            this.rowId.ReadOnly = true;
            this.rowId.Visible = false;
            // 
            // frmPosView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(915, 507);
            this.Controls.Add(this.tctlData);
            this.Controls.Add(this.panel2);
            this.Name = "frmPosView";
            this.ShowInTaskbar = false;
            this.Text = "交易查询";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tctlData.ResumeLayout(false);
            this.tpgView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPos)).EndInit();
            this.tpgEmployee.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEmployee)).EndInit();
            this.tpgHandlers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHandler)).EndInit();
            this.tpgClass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridClass)).EndInit();
            this.tpgPosPay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPosPay)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridVIPSpareJe)).EndInit();
            this.tpg_BillList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPosBillList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
