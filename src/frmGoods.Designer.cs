namespace POS
{
    partial class frmGoods
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGoods));
            System.Windows.Forms.DataGridViewCellStyle entryNoStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle nameStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle specStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle unitStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle priceStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle vipStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle codeStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTool = new System.Windows.Forms.Panel();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.btnFiler = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.gridList = new System.Windows.Forms.DataGridView();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.binDetail = new System.Windows.Forms.BindingSource(this.components);
            this.mEntryNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mUnitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vipdj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FItemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTool.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).BeginInit();
            this.pnlTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTool
            // 
            this.pnlTool.Controls.Add(this.txtResult);
            this.pnlTool.Controls.Add(this.btnFiler);
            this.pnlTool.Controls.Add(this.btnCancel);
            this.pnlTool.Controls.Add(this.btnOK);
            this.pnlTool.Controls.Add(this.txtKey);
            this.pnlTool.Controls.Add(this.label1);
            this.pnlTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTool.Location = new System.Drawing.Point(0, 0);
            this.pnlTool.Name = "pnlTool";
            this.pnlTool.Size = new System.Drawing.Size(918, 48);
            this.pnlTool.TabIndex = 0;
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(806, 11);
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(100, 21);
            this.txtResult.TabIndex = 9;
            this.txtResult.Visible = false;
            // 
            // btnFiler
            // 
            this.btnFiler.Location = new System.Drawing.Point(250, 5);
            this.btnFiler.Name = "btnFiler";
            this.btnFiler.Size = new System.Drawing.Size(82, 32);
            this.btnFiler.TabIndex = 8;
            this.btnFiler.Text = "刷新(F4)";
            this.btnFiler.UseVisualStyleBackColor = true;
            this.btnFiler.Click += new System.EventHandler(this.btnFiler_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(455, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 32);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(338, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 32);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "选择(F5)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(68, 11);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(176, 21);
            this.txtKey.TabIndex = 0;
            this.txtKey.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
            this.txtKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKey_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "输入(F3):";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.gridList);
            this.pnlMain.Controls.Add(this.pnlTree);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 48);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(918, 431);
            this.pnlMain.TabIndex = 7;
            // 
            // gridList
            // 
            this.gridList.AllowUserToAddRows = false;
            this.gridList.AllowUserToResizeRows = false;
            this.gridList.AutoGenerateColumns = false;
            this.gridList.BackgroundColor = System.Drawing.Color.FromArgb(243, 251, 227);
            this.gridList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.Color.FromArgb(201, 240, 175);
            headerStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridList.ColumnHeadersDefaultCellStyle = headerStyle;
            this.gridList.ColumnHeadersHeight = 30;
            this.gridList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mEntryNO,
            this.mFName,
            this.dataGridViewTextBoxColumn1,
            this.mUnitName,
            this.mFPrice,
            this.vipdj,
            this.mFCode,
            this.FItemID});
            this.gridList.DataSource = this.binDetail;
            defaultStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultStyle.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            defaultStyle.ForeColor = System.Drawing.Color.Black;
            defaultStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridList.DefaultCellStyle = defaultStyle;
            this.gridList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridList.Location = new System.Drawing.Point(200, 0);
            this.gridList.MultiSelect = false;
            this.gridList.Name = "gridList";
            this.gridList.ReadOnly = true;
            this.gridList.RowHeadersVisible = false;
            rowsStyle.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridList.RowsDefaultCellStyle = rowsStyle;
            this.gridList.RowTemplate.Height = 23;
            this.gridList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridList.Size = new System.Drawing.Size(718, 431);
            this.gridList.TabIndex = 18;
            this.gridList.SelectionChanged += new System.EventHandler(this.gridStore_SelectionChanged);
            this.gridList.DoubleClick += new System.EventHandler(this.gridStore_DoubleClick);
            this.gridList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridList_KeyDown);
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.treeView1);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTree.Location = new System.Drawing.Point(0, 0);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(200, 431);
            this.pnlTree.TabIndex = 5;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(200, 431);
            this.treeView1.TabIndex = 4;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "tree01.png");
            this.imageList1.Images.SetKeyName(1, "tree02.png");
            // 
            // mEntryNO
            // 
            this.mEntryNO.DataPropertyName = "FNumber";
            entryNoStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.mEntryNO.DefaultCellStyle = entryNoStyle;
            this.mEntryNO.HeaderText = "货品编码";
            this.mEntryNO.Name = "mEntryNO";
            this.mEntryNO.ReadOnly = true;
            this.mEntryNO.Width = 180;
            // 
            // mFName
            // 
            this.mFName.DataPropertyName = "prmc";
            nameStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.mFName.DefaultCellStyle = nameStyle;
            this.mFName.HeaderText = "商品名称";
            this.mFName.Name = "mFName";
            this.mFName.ReadOnly = true;
            this.mFName.Width = 300;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ggxh";
            specStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = specStyle;
            this.dataGridViewTextBoxColumn1.HeaderText = "规格型号";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // mUnitName
            // 
            this.mUnitName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.mUnitName.DataPropertyName = "UnitName";
            unitStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.mUnitName.DefaultCellStyle = unitStyle;
            this.mUnitName.HeaderText = "单位";
            this.mUnitName.MinimumWidth = 80;
            this.mUnitName.Name = "mUnitName";
            this.mUnitName.ReadOnly = true;
            this.mUnitName.Width = 80;
            // 
            // mFPrice
            // 
            this.mFPrice.DataPropertyName = "lsj";
            priceStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            priceStyle.Format = "#0.00##";
            priceStyle.NullValue = null;
            this.mFPrice.DefaultCellStyle = priceStyle;
            this.mFPrice.HeaderText = "零售价";
            this.mFPrice.Name = "mFPrice";
            this.mFPrice.ReadOnly = true;
            this.mFPrice.Width = 80;
            // 
            // vipdj
            // 
            this.vipdj.DataPropertyName = "vipdj";
            vipStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            vipStyle.Format = "#0.00##";
            vipStyle.NullValue = null;
            this.vipdj.DefaultCellStyle = vipStyle;
            this.vipdj.HeaderText = "会员价";
            this.vipdj.Name = "vipdj";
            this.vipdj.ReadOnly = true;
            this.vipdj.Visible = false;
            this.vipdj.Width = 80;
            // 
            // mFCode
            // 
            this.mFCode.DataPropertyName = "prtm";
            codeStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.mFCode.DefaultCellStyle = codeStyle;
            this.mFCode.HeaderText = "条码";
            this.mFCode.Name = "mFCode";
            this.mFCode.ReadOnly = true;
            this.mFCode.Width = 120;
            // 
            // FItemID
            // 
            this.FItemID.DataPropertyName = "FItemID";
            this.FItemID.HeaderText = "ID号";
            this.FItemID.Name = "FItemID";
            this.FItemID.ReadOnly = true;
            this.FItemID.Visible = false;
            // 
            // frmGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(918, 479);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTool);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmGoods";
            this.ShowInTaskbar = false;
            this.Text = "货品查询";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGoods_FormClosing);
            this.Load += new System.EventHandler(this.frmGoods_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmGoods_KeyDown);
            this.pnlTool.ResumeLayout(false);
            this.pnlTool.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).EndInit();
            this.pnlTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.binDetail)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlTool;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlTree;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView gridList;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnFiler;
        private System.Windows.Forms.ImageList imageList1;
        public System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.BindingSource binDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn mEntryNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn mUnitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn vipdj;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn FItemID;
    }
}
