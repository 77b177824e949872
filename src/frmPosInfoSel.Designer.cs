namespace POS
{
    partial class frmPosInfoSel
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridPosInfo = new System.Windows.Forms.DataGridView();
            this.FItemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FPosName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FPosNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridPosInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // gridPosInfo
            // 
            this.gridPosInfo.AllowUserToAddRows = false;
            this.gridPosInfo.AllowUserToDeleteRows = false;
            this.gridPosInfo.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridPosInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPosInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPosInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FItemID,
            this.FPosName,
            this.FPosNumber});
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridPosInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridPosInfo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridPosInfo.Location = new System.Drawing.Point(12, 45);
            this.gridPosInfo.MultiSelect = false;
            this.gridPosInfo.Name = "gridPosInfo";
            this.gridPosInfo.ReadOnly = true;
            this.gridPosInfo.RowHeadersVisible = false;
            this.gridPosInfo.RowTemplate.Height = 30;
            this.gridPosInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPosInfo.Size = new System.Drawing.Size(456, 260);
            this.gridPosInfo.TabIndex = 0;
            this.gridPosInfo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPosInfo_CellDoubleClick);
            this.gridPosInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPosInfo_KeyDown);
            // 
            // FItemID
            // 
            this.FItemID.DataPropertyName = "FItemID";
            this.FItemID.HeaderText = "机台号";
            this.FItemID.Name = "FItemID";
            this.FItemID.ReadOnly = true;
            // 
            // FPosName
            // 
            this.FPosName.DataPropertyName = "FPosName";
            this.FPosName.HeaderText = "机台名称";
            this.FPosName.Name = "FPosName";
            this.FPosName.ReadOnly = true;
            this.FPosName.Width = 200;
            // 
            // FPosNumber
            // 
            this.FPosNumber.DataPropertyName = "FPosNumber";
            this.FPosNumber.HeaderText = "机台编码";
            this.FPosNumber.Name = "FPosNumber";
            this.FPosNumber.ReadOnly = true;
            this.FPosNumber.Width = 150;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(209, 20);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "请选择本机的机台号：";
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(212, 317);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(125, 45);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(343, 317);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 45);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPosInfoSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(249)))), ((int)(((byte)(233)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 374);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gridPosInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPosInfoSel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "机台号选择";
            this.Load += new System.EventHandler(this.frmPosInfoSel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridPosInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView gridPosInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn FItemID;
        private System.Windows.Forms.DataGridViewTextBoxColumn FPosName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FPosNumber;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
