namespace POS
{
    partial class frmSetClass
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
            this.lblClassBillNo = new System.Windows.Forms.Label();
            this.txtClassBillNo = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblBeginTime = new System.Windows.Forms.Label();
            this.txtBeginTime = new System.Windows.Forms.TextBox();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.txtEndTime = new System.Windows.Forms.TextBox();
            this.lblBillCount = new System.Windows.Forms.Label();
            this.txtBillCount = new System.Windows.Forms.TextBox();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.gridPay = new System.Windows.Forms.DataGridView();
            this.mpayname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FPayCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FPayAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblBoxBegin = new System.Windows.Forms.Label();
            this.txtBoxBegin = new System.Windows.Forms.TextBox();
            this.lblCashAmount = new System.Windows.Forms.Label();
            this.txtCashAmount = new System.Windows.Forms.TextBox();
            this.lblVIPSpare = new System.Windows.Forms.Label();
            this.txtVIPSpare = new System.Windows.Forms.TextBox();
            this.lblMoney = new System.Windows.Forms.Label();
            this.txtMoney = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridPay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClassBillNo
            // 
            this.lblClassBillNo.AutoSize = true;
            this.lblClassBillNo.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblClassBillNo.Location = new System.Drawing.Point(20, 20);
            this.lblClassBillNo.Name = "lblClassBillNo";
            this.lblClassBillNo.Size = new System.Drawing.Size(114, 20);
            this.lblClassBillNo.TabIndex = 20;
            this.lblClassBillNo.Text = "班次单号：";
            // 
            // txtClassBillNo
            // 
            this.txtClassBillNo.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtClassBillNo.Location = new System.Drawing.Point(140, 16);
            this.txtClassBillNo.Name = "txtClassBillNo";
            this.txtClassBillNo.ReadOnly = true;
            this.txtClassBillNo.Size = new System.Drawing.Size(260, 30);
            this.txtClassBillNo.TabIndex = 5;
            this.txtClassBillNo.TabStop = false;
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUser.Location = new System.Drawing.Point(41, 60);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(93, 20);
            this.lblUser.TabIndex = 21;
            this.lblUser.Text = "收银员：";
            // 
            // txtUser
            // 
            this.txtUser.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUser.Location = new System.Drawing.Point(140, 56);
            this.txtUser.Name = "txtUser";
            this.txtUser.ReadOnly = true;
            this.txtUser.Size = new System.Drawing.Size(260, 30);
            this.txtUser.TabIndex = 6;
            this.txtUser.TabStop = false;
            // 
            // lblBeginTime
            // 
            this.lblBeginTime.AutoSize = true;
            this.lblBeginTime.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBeginTime.Location = new System.Drawing.Point(20, 100);
            this.lblBeginTime.Name = "lblBeginTime";
            this.lblBeginTime.Size = new System.Drawing.Size(114, 20);
            this.lblBeginTime.TabIndex = 22;
            this.lblBeginTime.Text = "当班时间：";
            // 
            // txtBeginTime
            // 
            this.txtBeginTime.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBeginTime.Location = new System.Drawing.Point(140, 96);
            this.txtBeginTime.Name = "txtBeginTime";
            this.txtBeginTime.ReadOnly = true;
            this.txtBeginTime.Size = new System.Drawing.Size(260, 30);
            this.txtBeginTime.TabIndex = 7;
            this.txtBeginTime.TabStop = false;
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEndTime.Location = new System.Drawing.Point(20, 140);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(114, 20);
            this.lblEndTime.TabIndex = 23;
            this.lblEndTime.Text = "交班时间：";
            // 
            // txtEndTime
            // 
            this.txtEndTime.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEndTime.Location = new System.Drawing.Point(140, 136);
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.ReadOnly = true;
            this.txtEndTime.Size = new System.Drawing.Size(260, 30);
            this.txtEndTime.TabIndex = 8;
            this.txtEndTime.TabStop = false;
            // 
            // lblBillCount
            // 
            this.lblBillCount.AutoSize = true;
            this.lblBillCount.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBillCount.Location = new System.Drawing.Point(41, 180);
            this.lblBillCount.Name = "lblBillCount";
            this.lblBillCount.Size = new System.Drawing.Size(93, 20);
            this.lblBillCount.TabIndex = 24;
            this.lblBillCount.Text = "单据数：";
            // 
            // txtBillCount
            // 
            this.txtBillCount.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBillCount.Location = new System.Drawing.Point(140, 176);
            this.txtBillCount.Name = "txtBillCount";
            this.txtBillCount.ReadOnly = true;
            this.txtBillCount.Size = new System.Drawing.Size(260, 30);
            this.txtBillCount.TabIndex = 9;
            this.txtBillCount.TabStop = false;
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAmount.Location = new System.Drawing.Point(20, 220);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(114, 20);
            this.lblAmount.TabIndex = 25;
            this.lblAmount.Text = "销售金额：";
            // 
            // txtAmount
            // 
            this.txtAmount.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAmount.Location = new System.Drawing.Point(140, 216);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.ReadOnly = true;
            this.txtAmount.Size = new System.Drawing.Size(260, 30);
            this.txtAmount.TabIndex = 10;
            this.txtAmount.TabStop = false;
            // 
            // gridPay
            // 
            this.gridPay.AllowUserToAddRows = false;
            this.gridPay.AllowUserToDeleteRows = false;
            this.gridPay.AllowUserToResizeRows = false;
            this.gridPay.BackgroundColor = System.Drawing.Color.White;
            this.gridPay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mpayname,
            this.FPayCount,
            this.FPayAmount});
            this.gridPay.Location = new System.Drawing.Point(20, 260);
            this.gridPay.MultiSelect = false;
            this.gridPay.Name = "gridPay";
            this.gridPay.ReadOnly = true;
            this.gridPay.RowHeadersVisible = false;
            this.gridPay.RowTemplate.Height = 23;
            this.gridPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPay.Size = new System.Drawing.Size(380, 150);
            this.gridPay.TabIndex = 4;
            this.gridPay.TabStop = false;
            // 
            // mpayname
            // 
            this.mpayname.DataPropertyName = "mpayname";
            this.mpayname.HeaderText = "付款方式";
            this.mpayname.Name = "mpayname";
            this.mpayname.ReadOnly = true;
            this.mpayname.Width = 160;
            // 
            // FPayCount
            // 
            this.FPayCount.DataPropertyName = "FPayCount";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.FPayCount.DefaultCellStyle = dataGridViewCellStyle1;
            this.FPayCount.HeaderText = "笔数";
            this.FPayCount.Name = "FPayCount";
            this.FPayCount.ReadOnly = true;
            this.FPayCount.Width = 80;
            // 
            // FPayAmount
            // 
            this.FPayAmount.DataPropertyName = "FPayAmount";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.FPayAmount.DefaultCellStyle = dataGridViewCellStyle2;
            this.FPayAmount.HeaderText = "金额";
            this.FPayAmount.Name = "FPayAmount";
            this.FPayAmount.ReadOnly = true;
            this.FPayAmount.Width = 120;
            // 
            // lblBoxBegin
            // 
            this.lblBoxBegin.AutoSize = true;
            this.lblBoxBegin.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBoxBegin.Location = new System.Drawing.Point(41, 426);
            this.lblBoxBegin.Name = "lblBoxBegin";
            this.lblBoxBegin.Size = new System.Drawing.Size(93, 20);
            this.lblBoxBegin.TabIndex = 26;
            this.lblBoxBegin.Text = "备用金：";
            // 
            // txtBoxBegin
            // 
            this.txtBoxBegin.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBoxBegin.Location = new System.Drawing.Point(140, 422);
            this.txtBoxBegin.Name = "txtBoxBegin";
            this.txtBoxBegin.ReadOnly = true;
            this.txtBoxBegin.Size = new System.Drawing.Size(260, 30);
            this.txtBoxBegin.TabIndex = 11;
            this.txtBoxBegin.TabStop = false;
            // 
            // lblCashAmount
            // 
            this.lblCashAmount.AutoSize = true;
            this.lblCashAmount.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCashAmount.Location = new System.Drawing.Point(20, 466);
            this.lblCashAmount.Name = "lblCashAmount";
            this.lblCashAmount.Size = new System.Drawing.Size(114, 20);
            this.lblCashAmount.TabIndex = 27;
            this.lblCashAmount.Text = "应交现金：";
            // 
            // txtCashAmount
            // 
            this.txtCashAmount.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCashAmount.Location = new System.Drawing.Point(140, 462);
            this.txtCashAmount.Name = "txtCashAmount";
            this.txtCashAmount.ReadOnly = true;
            this.txtCashAmount.Size = new System.Drawing.Size(260, 30);
            this.txtCashAmount.TabIndex = 12;
            this.txtCashAmount.TabStop = false;
            // 
            // lblVIPSpare
            // 
            this.lblVIPSpare.AutoSize = true;
            this.lblVIPSpare.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVIPSpare.Location = new System.Drawing.Point(20, 506);
            this.lblVIPSpare.Name = "lblVIPSpare";
            this.lblVIPSpare.Size = new System.Drawing.Size(114, 20);
            this.lblVIPSpare.TabIndex = 28;
            this.lblVIPSpare.Text = "会员充值：";
            // 
            // txtVIPSpare
            // 
            this.txtVIPSpare.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVIPSpare.Location = new System.Drawing.Point(140, 502);
            this.txtVIPSpare.Name = "txtVIPSpare";
            this.txtVIPSpare.ReadOnly = true;
            this.txtVIPSpare.Size = new System.Drawing.Size(260, 30);
            this.txtVIPSpare.TabIndex = 13;
            this.txtVIPSpare.TabStop = false;
            // 
            // lblMoney
            // 
            this.lblMoney.AutoSize = true;
            this.lblMoney.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMoney.Location = new System.Drawing.Point(20, 554);
            this.lblMoney.Name = "lblMoney";
            this.lblMoney.Size = new System.Drawing.Size(114, 20);
            this.lblMoney.TabIndex = 29;
            this.lblMoney.Text = "实点现金：";
            // 
            // txtMoney
            // 
            this.txtMoney.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMoney.Location = new System.Drawing.Point(140, 546);
            this.txtMoney.Name = "txtMoney";
            this.txtMoney.Size = new System.Drawing.Size(260, 38);
            this.txtMoney.TabIndex = 0;
            this.txtMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMoney_KeyDown);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(20, 604);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(124, 50);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "交班(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Location = new System.Drawing.Point(148, 604);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(124, 50);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(276, 604);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(124, 50);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSetClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(249)))), ((int)(((byte)(233)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 674);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMoney);
            this.Controls.Add(this.lblMoney);
            this.Controls.Add(this.txtVIPSpare);
            this.Controls.Add(this.lblVIPSpare);
            this.Controls.Add(this.txtCashAmount);
            this.Controls.Add(this.lblCashAmount);
            this.Controls.Add(this.txtBoxBegin);
            this.Controls.Add(this.lblBoxBegin);
            this.Controls.Add(this.gridPay);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtBillCount);
            this.Controls.Add(this.lblBillCount);
            this.Controls.Add(this.txtEndTime);
            this.Controls.Add(this.lblEndTime);
            this.Controls.Add(this.txtBeginTime);
            this.Controls.Add(this.lblBeginTime);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtClassBillNo);
            this.Controls.Add(this.lblClassBillNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetClass";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交班";
            ((System.ComponentModel.ISupportInitialize)(this.gridPay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblClassBillNo;
        private System.Windows.Forms.TextBox txtClassBillNo;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblBeginTime;
        private System.Windows.Forms.TextBox txtBeginTime;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.TextBox txtEndTime;
        private System.Windows.Forms.Label lblBillCount;
        private System.Windows.Forms.TextBox txtBillCount;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.DataGridView gridPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn mpayname;
        private System.Windows.Forms.DataGridViewTextBoxColumn FPayCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn FPayAmount;
        private System.Windows.Forms.Label lblBoxBegin;
        private System.Windows.Forms.TextBox txtBoxBegin;
        private System.Windows.Forms.Label lblCashAmount;
        private System.Windows.Forms.TextBox txtCashAmount;
        private System.Windows.Forms.Label lblVIPSpare;
        private System.Windows.Forms.TextBox txtVIPSpare;
        private System.Windows.Forms.Label lblMoney;
        private System.Windows.Forms.TextBox txtMoney;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
    }
}
