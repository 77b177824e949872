namespace POS
{
    partial class frmSetBalance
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
            this.lblRealAmt = new System.Windows.Forms.Label();
            this.txtRealAmt = new System.Windows.Forms.TextBox();
            this.lblPayAmt = new System.Windows.Forms.Label();
            this.txtPayAmt = new System.Windows.Forms.TextBox();
            this.lblBalance = new System.Windows.Forms.Label();
            this.txtBalance = new System.Windows.Forms.TextBox();
            this.lblCardNo = new System.Windows.Forms.Label();
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.gridPay = new System.Windows.Forms.DataGridView();
            this.mpayname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.POS_PayJe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.POS_Refno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.binPay = new System.Windows.Forms.BindingSource(this.components);
            this.pnlPayType = new System.Windows.Forms.Panel();
            this.lblPayType = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.ksKeyBoard1 = new ControlLib.KsKeyBoard();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binPay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRealAmt
            // 
            this.lblRealAmt.AutoSize = true;
            this.lblRealAmt.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRealAmt.Location = new System.Drawing.Point(12, 22);
            this.lblRealAmt.Name = "lblRealAmt";
            this.lblRealAmt.Size = new System.Drawing.Size(114, 20);
            this.lblRealAmt.TabIndex = 10;
            this.lblRealAmt.Text = "应收金额：";
            // 
            // txtRealAmt
            // 
            this.txtRealAmt.BackColor = System.Drawing.Color.White;
            this.txtRealAmt.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRealAmt.ForeColor = System.Drawing.Color.Red;
            this.txtRealAmt.Location = new System.Drawing.Point(132, 12);
            this.txtRealAmt.Name = "txtRealAmt";
            this.txtRealAmt.ReadOnly = true;
            this.txtRealAmt.Size = new System.Drawing.Size(290, 44);
            this.txtRealAmt.TabIndex = 5;
            this.txtRealAmt.TabStop = false;
            this.txtRealAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.AutoSize = true;
            this.lblPayAmt.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayAmt.Location = new System.Drawing.Point(12, 74);
            this.lblPayAmt.Name = "lblPayAmt";
            this.lblPayAmt.Size = new System.Drawing.Size(114, 20);
            this.lblPayAmt.TabIndex = 11;
            this.lblPayAmt.Text = "已付金额：";
            // 
            // txtPayAmt
            // 
            this.txtPayAmt.BackColor = System.Drawing.Color.White;
            this.txtPayAmt.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayAmt.Location = new System.Drawing.Point(132, 64);
            this.txtPayAmt.Name = "txtPayAmt";
            this.txtPayAmt.ReadOnly = true;
            this.txtPayAmt.Size = new System.Drawing.Size(290, 44);
            this.txtPayAmt.TabIndex = 6;
            this.txtPayAmt.TabStop = false;
            this.txtPayAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBalance
            // 
            this.lblBalance.AutoSize = true;
            this.lblBalance.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBalance.Location = new System.Drawing.Point(12, 126);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Size = new System.Drawing.Size(114, 20);
            this.lblBalance.TabIndex = 12;
            this.lblBalance.Text = "未付金额：";
            // 
            // txtBalance
            // 
            this.txtBalance.BackColor = System.Drawing.Color.White;
            this.txtBalance.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBalance.ForeColor = System.Drawing.Color.Blue;
            this.txtBalance.Location = new System.Drawing.Point(132, 116);
            this.txtBalance.Name = "txtBalance";
            this.txtBalance.ReadOnly = true;
            this.txtBalance.Size = new System.Drawing.Size(290, 44);
            this.txtBalance.TabIndex = 7;
            this.txtBalance.TabStop = false;
            this.txtBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCardNo
            // 
            this.lblCardNo.AutoSize = true;
            this.lblCardNo.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardNo.Location = new System.Drawing.Point(12, 176);
            this.lblCardNo.Name = "lblCardNo";
            this.lblCardNo.Size = new System.Drawing.Size(114, 20);
            this.lblCardNo.TabIndex = 13;
            this.lblCardNo.Text = "会    员：";
            // 
            // txtCardNo
            // 
            this.txtCardNo.BackColor = System.Drawing.Color.White;
            this.txtCardNo.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCardNo.Location = new System.Drawing.Point(132, 172);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.ReadOnly = true;
            this.txtCardNo.Size = new System.Drawing.Size(290, 30);
            this.txtCardNo.TabIndex = 8;
            this.txtCardNo.TabStop = false;
            // 
            // gridPay
            // 
            this.gridPay.AllowUserToAddRows = false;
            this.gridPay.AllowUserToDeleteRows = false;
            this.gridPay.AllowUserToResizeRows = false;
            this.gridPay.AutoGenerateColumns = false;
            this.gridPay.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(251)))), ((int)(((byte)(227)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(240)))), ((int)(((byte)(175)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPay.ColumnHeadersHeight = 30;
            this.gridPay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mpayname,
            this.POS_PayJe,
            this.POS_Refno});
            this.gridPay.DataSource = this.binPay;
            this.gridPay.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridPay.Location = new System.Drawing.Point(12, 214);
            this.gridPay.MultiSelect = false;
            this.gridPay.Name = "gridPay";
            this.gridPay.ReadOnly = true;
            this.gridPay.RowHeadersVisible = false;
            this.gridPay.RowTemplate.Height = 28;
            this.gridPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPay.Size = new System.Drawing.Size(410, 176);
            this.gridPay.TabIndex = 9;
            this.gridPay.TabStop = false;
            // 
            // mpayname
            // 
            this.mpayname.DataPropertyName = "mpayname";
            this.mpayname.HeaderText = "付款方式";
            this.mpayname.Name = "mpayname";
            this.mpayname.ReadOnly = true;
            this.mpayname.Width = 120;
            // 
            // POS_PayJe
            // 
            this.POS_PayJe.DataPropertyName = "FPayAmount";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            this.POS_PayJe.DefaultCellStyle = dataGridViewCellStyle2;
            this.POS_PayJe.HeaderText = "金额";
            this.POS_PayJe.Name = "POS_PayJe";
            this.POS_PayJe.ReadOnly = true;
            this.POS_PayJe.Width = 100;
            // 
            // POS_Refno
            // 
            this.POS_Refno.DataPropertyName = "POS_Refno";
            this.POS_Refno.HeaderText = "交易号";
            this.POS_Refno.Name = "POS_Refno";
            this.POS_Refno.ReadOnly = true;
            this.POS_Refno.Width = 170;
            // 
            // pnlPayType
            // 
            this.pnlPayType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPayType.Location = new System.Drawing.Point(12, 400);
            this.pnlPayType.Name = "pnlPayType";
            this.pnlPayType.Size = new System.Drawing.Size(422, 164);
            this.pnlPayType.TabIndex = 4;
            // 
            // lblPayType
            // 
            this.lblPayType.AutoSize = true;
            this.lblPayType.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayType.ForeColor = System.Drawing.Color.Blue;
            this.lblPayType.Location = new System.Drawing.Point(448, 22);
            this.lblPayType.Name = "lblPayType";
            this.lblPayType.Size = new System.Drawing.Size(114, 20);
            this.lblPayType.TabIndex = 14;
            this.lblPayType.Text = "付款方式：";
            // 
            // txtAmount
            // 
            this.txtAmount.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAmount.Location = new System.Drawing.Point(448, 64);
            this.txtAmount.MaxLength = 12;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(400, 44);
            this.txtAmount.TabIndex = 0;
            this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ksKeyBoard1
            // 
            this.ksKeyBoard1.InputControl = this.txtAmount;
            this.ksKeyBoard1.Location = new System.Drawing.Point(448, 116);
            this.ksKeyBoard1.Name = "ksKeyBoard1";
            this.ksKeyBoard1.Size = new System.Drawing.Size(400, 380);
            this.ksKeyBoard1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(448, 508);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(190, 56);
            this.btnOK.TabIndex = 2;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(658, 508);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(190, 56);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSetBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(250)))), ((int)(((byte)(230)))));
            this.ClientSize = new System.Drawing.Size(860, 576);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.ksKeyBoard1);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblPayType);
            this.Controls.Add(this.pnlPayType);
            this.Controls.Add(this.gridPay);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.lblCardNo);
            this.Controls.Add(this.txtBalance);
            this.Controls.Add(this.lblBalance);
            this.Controls.Add(this.txtPayAmt);
            this.Controls.Add(this.lblPayAmt);
            this.Controls.Add(this.txtRealAmt);
            this.Controls.Add(this.lblRealAmt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetBalance";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "结账";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSetBalance_FormClosing);
            this.Load += new System.EventHandler(this.frmSetBalance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSetBalance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binPay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRealAmt;
        private System.Windows.Forms.TextBox txtRealAmt;
        private System.Windows.Forms.Label lblPayAmt;
        private System.Windows.Forms.TextBox txtPayAmt;
        private System.Windows.Forms.Label lblBalance;
        private System.Windows.Forms.TextBox txtBalance;
        private System.Windows.Forms.Label lblCardNo;
        /// <summary>会员卡号（销售界面的 txtCardNo 的 Text、Tag）</summary>
        public System.Windows.Forms.TextBox txtCardNo;
        private System.Windows.Forms.DataGridView gridPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn mpayname;
        private System.Windows.Forms.DataGridViewTextBoxColumn POS_PayJe;
        private System.Windows.Forms.DataGridViewTextBoxColumn POS_Refno;
        private System.Windows.Forms.BindingSource binPay;
        private System.Windows.Forms.Panel pnlPayType;
        private System.Windows.Forms.Label lblPayType;
        private System.Windows.Forms.TextBox txtAmount;
        private ControlLib.KsKeyBoard ksKeyBoard1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
