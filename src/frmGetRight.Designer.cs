namespace POS
{
    partial class frmGetRight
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGetRight));
            this.txtPassWord = new System.Windows.Forms.TextBox();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ksKeyBoard1 = new ControlLib.KsKeyBoard();
            this.txtSetScan = new System.Windows.Forms.TextBox();
            this.txtGetScan = new System.Windows.Forms.TextBox();
            this.tmrGetScan = new System.Windows.Forms.Timer(this.components);
            this.pnlInput = new System.Windows.Forms.Panel();
            this.pnlScan = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lbl_Scan = new System.Windows.Forms.Label();
            this.pnlInput.SuspendLayout();
            this.pnlScan.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPassWord
            // 
            this.txtPassWord.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPassWord.Location = new System.Drawing.Point(134, 56);
            this.txtPassWord.Name = "txtPassWord";
            this.txtPassWord.PasswordChar = '*';
            this.txtPassWord.Size = new System.Drawing.Size(274, 38);
            this.txtPassWord.TabIndex = 1;
            this.txtPassWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassWord_KeyDown);
            // 
            // txtCode
            // 
            this.txtCode.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCode.Location = new System.Drawing.Point(134, 6);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(274, 38);
            this.txtCode.TabIndex = 0;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCode.Location = new System.Drawing.Point(46, 15);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(93, 20);
            this.lblCode.TabIndex = 5;
            this.lblCode.Text = "用户名：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(27, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "用户密码：";
            // 
            // ksKeyBoard1
            // 
            this.ksKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ksKeyBoard1.BackgroundImage")));
            this.ksKeyBoard1.InputControl = this.txtPassWord;
            this.ksKeyBoard1.Location = new System.Drawing.Point(12, 105);
            this.ksKeyBoard1.Name = "ksKeyBoard1";
            this.ksKeyBoard1.Size = new System.Drawing.Size(409, 300);
            this.ksKeyBoard1.TabIndex = 2;
            // 
            // txtSetScan
            // 
            this.txtSetScan.BackColor = System.Drawing.SystemColors.Info;
            this.txtSetScan.Font = new System.Drawing.Font("宋体", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSetScan.Location = new System.Drawing.Point(16, 110);
            this.txtSetScan.Name = "txtSetScan";
            this.txtSetScan.ReadOnly = true;
            this.txtSetScan.Size = new System.Drawing.Size(400, 46);
            this.txtSetScan.TabIndex = 7;
            this.txtSetScan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSetScan_KeyDown);
            this.txtSetScan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSetScan_KeyPress);
            // 
            // txtGetScan
            // 
            this.txtGetScan.Enabled = false;
            this.txtGetScan.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGetScan.Location = new System.Drawing.Point(22, 197);
            this.txtGetScan.Name = "txtGetScan";
            this.txtGetScan.Size = new System.Drawing.Size(349, 38);
            this.txtGetScan.TabIndex = 8;
            this.txtGetScan.Visible = false;
            // 
            // tmrGetScan
            // 
            this.tmrGetScan.Tick += new System.EventHandler(this.tmrGetScan_Tick);
            // 
            // pnlInput
            // 
            this.pnlInput.Controls.Add(this.txtCode);
            this.pnlInput.Controls.Add(this.txtPassWord);
            this.pnlInput.Controls.Add(this.ksKeyBoard1);
            this.pnlInput.Controls.Add(this.label1);
            this.pnlInput.Controls.Add(this.lblCode);
            this.pnlInput.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlInput.Location = new System.Drawing.Point(0, 0);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(436, 414);
            this.pnlInput.TabIndex = 9;
            this.pnlInput.Visible = false;
            // 
            // pnlScan
            // 
            this.pnlScan.Controls.Add(this.btnClose);
            this.pnlScan.Controls.Add(this.lbl_Scan);
            this.pnlScan.Controls.Add(this.txtSetScan);
            this.pnlScan.Controls.Add(this.txtGetScan);
            this.pnlScan.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlScan.Location = new System.Drawing.Point(436, 0);
            this.pnlScan.Name = "pnlScan";
            this.pnlScan.Size = new System.Drawing.Size(444, 414);
            this.pnlScan.TabIndex = 10;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(219, 278);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(125, 55);
            this.btnClose.TabIndex = 38;
            this.btnClose.Text = "退出(Esc)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lbl_Scan
            // 
            this.lbl_Scan.AutoSize = true;
            this.lbl_Scan.Font = new System.Drawing.Font("宋体", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Scan.Location = new System.Drawing.Point(16, 54);
            this.lbl_Scan.Name = "lbl_Scan";
            this.lbl_Scan.Size = new System.Drawing.Size(155, 34);
            this.lbl_Scan.TabIndex = 8;
            this.lbl_Scan.Text = "请扫描：";
            // 
            // frmGetRight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(249)))), ((int)(((byte)(233)))));
            this.ClientSize = new System.Drawing.Size(453, 414);
            this.Controls.Add(this.pnlScan);
            this.Controls.Add(this.pnlInput);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGetRight";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户权限确认";
            this.Load += new System.EventHandler(this.frmGetRight_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmGetRight_KeyPress);
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            this.pnlScan.ResumeLayout(false);
            this.pnlScan.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.TextBox txtPassWord;
        private ControlLib.KsKeyBoard ksKeyBoard1;
        public System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSetScan;
        public System.Windows.Forms.TextBox txtGetScan;
        private System.Windows.Forms.Timer tmrGetScan;
        private System.Windows.Forms.Panel pnlInput;
        private System.Windows.Forms.Panel pnlScan;
        private System.Windows.Forms.Label lbl_Scan;
        private System.Windows.Forms.Button btnClose;
    }
}
