namespace POS
{
    partial class frmSelVipUser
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
            this.gbxInput = new System.Windows.Forms.GroupBox();
            this.btnGetVipCard = new System.Windows.Forms.Button();
            this.txtSendKey = new System.Windows.Forms.TextBox();
            this.ksKeyBoard1 = new ControlLib.KsKeyBoard();
            this.gbxInfo = new System.Windows.Forms.GroupBox();
            this.lblCardNo = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.lblGroup = new System.Windows.Forms.Label();
            this.lblSpareJe = new System.Windows.Forms.Label();
            this.lblSpareFs = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSetCancel = new System.Windows.Forms.Button();
            this.pnl_From = new System.Windows.Forms.Panel();
            this.gbxInput.SuspendLayout();
            this.gbxInfo.SuspendLayout();
            this.pnl_From.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxInput
            // 
            this.gbxInput.Controls.Add(this.btnGetVipCard);
            this.gbxInput.Controls.Add(this.txtSendKey);
            this.gbxInput.Controls.Add(this.ksKeyBoard1);
            this.gbxInput.Location = new System.Drawing.Point(463, 11);
            this.gbxInput.Name = "gbxInput";
            this.gbxInput.Size = new System.Drawing.Size(413, 370);
            this.gbxInput.TabIndex = 4;
            this.gbxInput.TabStop = false;
            this.gbxInput.Text = "查询区(卡号/电话)";
            // 
            // btnGetVipCard
            // 
            this.btnGetVipCard.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGetVipCard.Location = new System.Drawing.Point(314, 25);
            this.btnGetVipCard.Name = "btnGetVipCard";
            this.btnGetVipCard.Size = new System.Drawing.Size(88, 39);
            this.btnGetVipCard.TabIndex = 6;
            this.btnGetVipCard.Text = "查找(F7)";
            this.btnGetVipCard.UseVisualStyleBackColor = true;
            this.btnGetVipCard.Click += new System.EventHandler(this.btnGetVipCard_Click);
            // 
            // txtSendKey
            // 
            this.txtSendKey.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSendKey.Location = new System.Drawing.Point(10, 26);
            this.txtSendKey.MaxLength = 50;
            this.txtSendKey.Name = "txtSendKey";
            this.txtSendKey.Size = new System.Drawing.Size(291, 38);
            this.txtSendKey.TabIndex = 5;
            this.txtSendKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSendKey_KeyDown);
            // 
            // ksKeyBoard1
            // 
            this.ksKeyBoard1.InputControl = this.txtSendKey;
            this.ksKeyBoard1.Location = new System.Drawing.Point(5, 70);
            this.ksKeyBoard1.Name = "ksKeyBoard1";
            this.ksKeyBoard1.Size = new System.Drawing.Size(405, 294);
            this.ksKeyBoard1.TabIndex = 4;
            // 
            // gbxInfo
            // 
            this.gbxInfo.Controls.Add(this.lblCardNo);
            this.gbxInfo.Controls.Add(this.lblUserName);
            this.gbxInfo.Controls.Add(this.lblTelephone);
            this.gbxInfo.Controls.Add(this.lblGroup);
            this.gbxInfo.Controls.Add(this.lblSpareJe);
            this.gbxInfo.Controls.Add(this.lblSpareFs);
            this.gbxInfo.Controls.Add(this.label1);
            this.gbxInfo.Controls.Add(this.label2);
            this.gbxInfo.Controls.Add(this.label3);
            this.gbxInfo.Controls.Add(this.label4);
            this.gbxInfo.Controls.Add(this.label5);
            this.gbxInfo.Controls.Add(this.label6);
            this.gbxInfo.Location = new System.Drawing.Point(14, 76);
            this.gbxInfo.Name = "gbxInfo";
            this.gbxInfo.Size = new System.Drawing.Size(431, 305);
            this.gbxInfo.TabIndex = 5;
            this.gbxInfo.TabStop = false;
            this.gbxInfo.Text = "会员信息";
            // 
            // lblCardNo
            // 
            this.lblCardNo.AutoSize = true;
            this.lblCardNo.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardNo.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblCardNo.Location = new System.Drawing.Point(156, 32);
            this.lblCardNo.Name = "lblCardNo";
            this.lblCardNo.Size = new System.Drawing.Size(0, 24);
            this.lblCardNo.TabIndex = 50;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserName.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblUserName.Location = new System.Drawing.Point(156, 75);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(0, 24);
            this.lblUserName.TabIndex = 51;
            // 
            // lblTelephone
            // 
            this.lblTelephone.AutoSize = true;
            this.lblTelephone.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTelephone.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTelephone.Location = new System.Drawing.Point(156, 122);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Size = new System.Drawing.Size(0, 24);
            this.lblTelephone.TabIndex = 52;
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGroup.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblGroup.Location = new System.Drawing.Point(156, 171);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(0, 24);
            this.lblGroup.TabIndex = 53;
            // 
            // lblSpareJe
            // 
            this.lblSpareJe.AutoSize = true;
            this.lblSpareJe.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSpareJe.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSpareJe.Location = new System.Drawing.Point(156, 221);
            this.lblSpareJe.Name = "lblSpareJe";
            this.lblSpareJe.Size = new System.Drawing.Size(0, 24);
            this.lblSpareJe.TabIndex = 54;
            // 
            // lblSpareFs
            // 
            this.lblSpareFs.AutoSize = true;
            this.lblSpareFs.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSpareFs.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSpareFs.Location = new System.Drawing.Point(156, 265);
            this.lblSpareFs.Name = "lblSpareFs";
            this.lblSpareFs.Size = new System.Drawing.Size(0, 24);
            this.lblSpareFs.TabIndex = 55;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(56, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 24);
            this.label1.TabIndex = 56;
            this.label1.Text = "卡号：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(56, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 24);
            this.label2.TabIndex = 57;
            this.label2.Text = "姓名：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(56, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 24);
            this.label3.TabIndex = 58;
            this.label3.Text = "电话：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(18, 171);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 24);
            this.label4.TabIndex = 59;
            this.label4.Text = "会员类别:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(56, 221);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 24);
            this.label5.TabIndex = 60;
            this.label5.Text = "余额：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(56, 265);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 24);
            this.label6.TabIndex = 61;
            this.label6.Text = "积分：";
            // 
            // btnSetCancel
            // 
            this.btnSetCancel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetCancel.Location = new System.Drawing.Point(10, 8);
            this.btnSetCancel.Name = "btnSetCancel";
            this.btnSetCancel.Size = new System.Drawing.Size(145, 42);
            this.btnSetCancel.TabIndex = 8;
            this.btnSetCancel.Text = "取消会员(F6)";
            this.btnSetCancel.UseVisualStyleBackColor = true;
            this.btnSetCancel.Click += new System.EventHandler(this.btnSetCancel_Click);
            // 
            // pnl_From
            // 
            this.pnl_From.Controls.Add(this.gbxInfo);
            this.pnl_From.Controls.Add(this.gbxInput);
            this.pnl_From.Controls.Add(this.btnSetCancel);
            this.pnl_From.Location = new System.Drawing.Point(1, 4);
            this.pnl_From.Name = "pnl_From";
            this.pnl_From.Size = new System.Drawing.Size(885, 392);
            this.pnl_From.TabIndex = 15;
            // 
            // frmSelVipUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(249)))), ((int)(((byte)(233)))));
            this.ClientSize = new System.Drawing.Size(893, 402);
            this.Controls.Add(this.pnl_From);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelVipUser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "读会员卡";
            this.Load += new System.EventHandler(this.frmSelVipUser_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSelVipUser_KeyDown);
            this.gbxInput.ResumeLayout(false);
            this.gbxInput.PerformLayout();
            this.gbxInfo.ResumeLayout(false);
            this.gbxInfo.PerformLayout();
            this.pnl_From.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnl_From;
        private System.Windows.Forms.GroupBox gbxInput;
        public System.Windows.Forms.TextBox txtSendKey;
        private ControlLib.KsKeyBoard ksKeyBoard1;
        private System.Windows.Forms.Button btnGetVipCard;
        private System.Windows.Forms.GroupBox gbxInfo;
        private System.Windows.Forms.Button btnSetCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblCardNo;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblTelephone;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.Label lblSpareJe;
        private System.Windows.Forms.Label lblSpareFs;
    }
}
