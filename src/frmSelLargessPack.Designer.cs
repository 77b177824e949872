namespace POS
{
    partial class frmSelLargessPack
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTool = new System.Windows.Forms.Panel();
            this.lblMember = new System.Windows.Forms.Label();
            this.lblCodeBar = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gridPack = new System.Windows.Forms.DataGridView();
            this.PLKdh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FPackName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PLKprje = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.binMaster = new System.Windows.Forms.BindingSource(this.components);
            this.gridDetail = new System.Windows.Forms.DataGridView();
            this.FNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prmc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ggxh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.binDetail = new System.Windows.Forms.BindingSource(this.components);
            this.pnlTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTool
            // 
            this.pnlTool.Controls.Add(this.lblMember);
            this.pnlTool.Controls.Add(this.lblCodeBar);
            this.pnlTool.Controls.Add(this.btnCancel);
            this.pnlTool.Controls.Add(this.btnOK);
            this.pnlTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTool.Location = new System.Drawing.Point(0, 0);
            this.pnlTool.Name = "pnlTool";
            this.pnlTool.Size = new System.Drawing.Size(634, 48);
            this.pnlTool.TabIndex = 0;
            // 
            // lblMember
            // 
            this.lblMember.AutoSize = true;
            this.lblMember.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMember.Location = new System.Drawing.Point(230, 16);
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(56, 16);
            this.lblMember.TabIndex = 3;
            this.lblMember.Text = "会员：";
            // 
            // lblCodeBar
            // 
            this.lblCodeBar.AutoSize = true;
            this.lblCodeBar.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCodeBar.Location = new System.Drawing.Point(12, 16);
            this.lblCodeBar.Name = "lblCodeBar";
            this.lblCodeBar.Size = new System.Drawing.Size(72, 16);
            this.lblCodeBar.TabIndex = 2;
            this.lblCodeBar.Text = "礼包码：";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(540, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 32);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(452, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 32);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gridPack
            // 
            this.gridPack.AllowUserToAddRows = false;
            this.gridPack.AllowUserToDeleteRows = false;
            this.gridPack.AllowUserToResizeRows = false;
            this.gridPack.AutoGenerateColumns = false;
            this.gridPack.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(251)))), ((int)(((byte)(227)))));
            this.gridPack.ColumnHeadersHeight = 30;
            this.gridPack.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PLKdh,
            this.FPackName,
            this.PLKprje,
            this.EndDate});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPack.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridPack.DataSource = this.binMaster;
            this.gridPack.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridPack.Location = new System.Drawing.Point(0, 48);
            this.gridPack.MultiSelect = false;
            this.gridPack.Name = "gridPack";
            this.gridPack.ReadOnly = true;
            this.gridPack.RowHeadersVisible = false;
            this.gridPack.RowTemplate.Height = 28;
            this.gridPack.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPack.Size = new System.Drawing.Size(634, 120);
            this.gridPack.TabIndex = 1;
            this.gridPack.DoubleClick += new System.EventHandler(this.gridPack_DoubleClick);
            this.gridPack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPack_KeyDown);
            // 
            // PLKdh
            // 
            this.PLKdh.DataPropertyName = "PLKdh";
            this.PLKdh.HeaderText = "方案号";
            this.PLKdh.Name = "PLKdh";
            this.PLKdh.ReadOnly = true;
            // 
            // FPackName
            // 
            this.FPackName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FPackName.DataPropertyName = "FPackName";
            this.FPackName.HeaderText = "礼包名称";
            this.FPackName.Name = "FPackName";
            this.FPackName.ReadOnly = true;
            // 
            // PLKprje
            // 
            this.PLKprje.DataPropertyName = "PLKprje";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "#0.00";
            this.PLKprje.DefaultCellStyle = dataGridViewCellStyle2;
            this.PLKprje.HeaderText = "礼包金额";
            this.PLKprje.Name = "PLKprje";
            this.PLKprje.ReadOnly = true;
            // 
            // EndDate
            // 
            this.EndDate.DataPropertyName = "EndDate";
            dataGridViewCellStyle3.Format = "yyyy-MM-dd";
            this.EndDate.DefaultCellStyle = dataGridViewCellStyle3;
            this.EndDate.HeaderText = "截止日期";
            this.EndDate.Name = "EndDate";
            this.EndDate.ReadOnly = true;
            // 
            // binMaster
            // 
            this.binMaster.PositionChanged += new System.EventHandler(this.binMaster_PositionChanged);
            // 
            // gridDetail
            // 
            this.gridDetail.AllowUserToAddRows = false;
            this.gridDetail.AllowUserToDeleteRows = false;
            this.gridDetail.AllowUserToResizeRows = false;
            this.gridDetail.AutoGenerateColumns = false;
            this.gridDetail.BackgroundColor = System.Drawing.Color.White;
            this.gridDetail.ColumnHeadersHeight = 30;
            this.gridDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FNumber,
            this.prmc,
            this.ggxh,
            this.UnitName,
            this.mFQty,
            this.mFPrice,
            this.mFAmount});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDetail.DefaultCellStyle = dataGridViewCellStyle4;
            this.gridDetail.DataSource = this.binDetail;
            this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetail.Location = new System.Drawing.Point(0, 168);
            this.gridDetail.MultiSelect = false;
            this.gridDetail.Name = "gridDetail";
            this.gridDetail.ReadOnly = true;
            this.gridDetail.RowHeadersVisible = false;
            this.gridDetail.RowTemplate.Height = 28;
            this.gridDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDetail.Size = new System.Drawing.Size(634, 243);
            this.gridDetail.TabIndex = 2;
            this.gridDetail.TabStop = false;
            // 
            // FNumber
            // 
            this.FNumber.DataPropertyName = "FNumber";
            this.FNumber.HeaderText = "货品编码";
            this.FNumber.Name = "FNumber";
            this.FNumber.ReadOnly = true;
            // 
            // prmc
            // 
            this.prmc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.prmc.DataPropertyName = "prmc";
            this.prmc.HeaderText = "商品名称";
            this.prmc.Name = "prmc";
            this.prmc.ReadOnly = true;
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
            this.UnitName.DataPropertyName = "UnitName";
            this.UnitName.HeaderText = "单位";
            this.UnitName.Name = "UnitName";
            this.UnitName.ReadOnly = true;
            this.UnitName.Width = 60;
            // 
            // mFQty
            // 
            this.mFQty.DataPropertyName = "mFQty";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "#0.##";
            this.mFQty.DefaultCellStyle = dataGridViewCellStyle5;
            this.mFQty.HeaderText = "数量";
            this.mFQty.Name = "mFQty";
            this.mFQty.ReadOnly = true;
            this.mFQty.Width = 60;
            // 
            // mFPrice
            // 
            this.mFPrice.DataPropertyName = "mFPrice";
            this.mFPrice.DefaultCellStyle = dataGridViewCellStyle2;
            this.mFPrice.HeaderText = "礼包价";
            this.mFPrice.Name = "mFPrice";
            this.mFPrice.ReadOnly = true;
            this.mFPrice.Width = 80;
            // 
            // mFAmount
            // 
            this.mFAmount.DataPropertyName = "mFAmount";
            this.mFAmount.DefaultCellStyle = dataGridViewCellStyle2;
            this.mFAmount.HeaderText = "金额";
            this.mFAmount.Name = "mFAmount";
            this.mFAmount.ReadOnly = true;
            this.mFAmount.Width = 80;
            // 
            // frmSelLargessPack
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(634, 411);
            this.Controls.Add(this.gridDetail);
            this.Controls.Add(this.gridPack);
            this.Controls.Add(this.pnlTool);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelLargessPack";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择礼包";
            this.Load += new System.EventHandler(this.frmSelLargessPack_Load);
            this.pnlTool.ResumeLayout(false);
            this.pnlTool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTool;
        private System.Windows.Forms.Label lblMember;
        private System.Windows.Forms.Label lblCodeBar;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView gridPack;
        private System.Windows.Forms.DataGridViewTextBoxColumn PLKdh;
        private System.Windows.Forms.DataGridViewTextBoxColumn FPackName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PLKprje;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndDate;
        private System.Windows.Forms.BindingSource binMaster;
        private System.Windows.Forms.DataGridView gridDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn FNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn prmc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ggxh;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn mFAmount;
        public System.Windows.Forms.BindingSource binDetail;
    }
}
