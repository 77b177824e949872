namespace POS
{
    partial class frmSelMember
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbxInput;
        public System.Windows.Forms.TextBox txtSendKey;
        private ControlLib.KsKeyBoard ksKeyBoard1;
        private System.Windows.Forms.GroupBox gbxInfo;
        private System.Windows.Forms.Button btnGetVipCard;
        private System.Windows.Forms.Button btnChangePsd;
        private System.Windows.Forms.Button btnSave;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelMember));
            this.gbxInput = new System.Windows.Forms.GroupBox();
            this.btnGetVipCard = new System.Windows.Forms.Button();
            this.txtSendKey = new System.Windows.Forms.TextBox();
            this.ksKeyBoard1 = new ControlLib.KsKeyBoard();
            this.gbxInfo = new System.Windows.Forms.GroupBox();
            this.gradeName = new System.Windows.Forms.Label();
            this.brithDay = new System.Windows.Forms.Label();
            this.sex = new System.Windows.Forms.Label();
            this.mobile = new System.Windows.Forms.Label();
            this.nickName = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lb_nickName = new System.Windows.Forms.Label();
            this.btnChangePsd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnl_From = new System.Windows.Forms.Panel();
            this.lblPoint = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            this.gbxInput.Text = "查询区(手机号)";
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
            this.ksKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ksKeyBoard1.BackgroundImage")));
            this.ksKeyBoard1.InputControl = this.txtSendKey;
            this.ksKeyBoard1.Location = new System.Drawing.Point(5, 70);
            this.ksKeyBoard1.Name = "ksKeyBoard1";
            this.ksKeyBoard1.Size = new System.Drawing.Size(405, 294);
            this.ksKeyBoard1.TabIndex = 4;
            // 
            // gbxInfo
            // 
            this.gbxInfo.Controls.Add(this.lblPoint);
            this.gbxInfo.Controls.Add(this.label2);
            this.gbxInfo.Controls.Add(this.gradeName);
            this.gbxInfo.Controls.Add(this.brithDay);
            this.gbxInfo.Controls.Add(this.sex);
            this.gbxInfo.Controls.Add(this.mobile);
            this.gbxInfo.Controls.Add(this.nickName);
            this.gbxInfo.Controls.Add(this.label14);
            this.gbxInfo.Controls.Add(this.label16);
            this.gbxInfo.Controls.Add(this.label17);
            this.gbxInfo.Controls.Add(this.label18);
            this.gbxInfo.Controls.Add(this.lb_nickName);
            this.gbxInfo.Location = new System.Drawing.Point(14, 76);
            this.gbxInfo.Name = "gbxInfo";
            this.gbxInfo.Size = new System.Drawing.Size(431, 305);
            this.gbxInfo.TabIndex = 5;
            this.gbxInfo.TabStop = false;
            this.gbxInfo.Text = "会员信息";
            // 
            // gradeName
            // 
            this.gradeName.AutoSize = true;
            this.gradeName.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gradeName.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gradeName.Location = new System.Drawing.Point(156, 221);
            this.gradeName.Name = "gradeName";
            this.gradeName.Size = new System.Drawing.Size(0, 24);
            this.gradeName.TabIndex = 54;
            // 
            // brithDay
            // 
            this.brithDay.AutoSize = true;
            this.brithDay.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.brithDay.ForeColor = System.Drawing.SystemColors.Highlight;
            this.brithDay.Location = new System.Drawing.Point(156, 171);
            this.brithDay.Name = "brithDay";
            this.brithDay.Size = new System.Drawing.Size(0, 24);
            this.brithDay.TabIndex = 53;
            // 
            // sex
            // 
            this.sex.AutoSize = true;
            this.sex.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sex.ForeColor = System.Drawing.SystemColors.Highlight;
            this.sex.Location = new System.Drawing.Point(156, 122);
            this.sex.Name = "sex";
            this.sex.Size = new System.Drawing.Size(0, 24);
            this.sex.TabIndex = 52;
            // 
            // mobile
            // 
            this.mobile.AutoSize = true;
            this.mobile.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mobile.ForeColor = System.Drawing.SystemColors.Highlight;
            this.mobile.Location = new System.Drawing.Point(156, 75);
            this.mobile.Name = "mobile";
            this.mobile.Size = new System.Drawing.Size(0, 24);
            this.mobile.TabIndex = 51;
            // 
            // nickName
            // 
            this.nickName.AutoSize = true;
            this.nickName.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nickName.ForeColor = System.Drawing.SystemColors.Highlight;
            this.nickName.Location = new System.Drawing.Point(156, 32);
            this.nickName.Name = "nickName";
            this.nickName.Size = new System.Drawing.Size(0, 24);
            this.nickName.TabIndex = 50;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new System.Drawing.Point(6, 221);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(123, 24);
            this.label14.TabIndex = 48;
            this.label14.Text = "会员等级:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(56, 171);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(85, 24);
            this.label16.TabIndex = 46;
            this.label16.Text = "生日：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(56, 122);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(85, 24);
            this.label17.TabIndex = 44;
            this.label17.Text = "性别：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.Location = new System.Drawing.Point(31, 75);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(110, 24);
            this.label18.TabIndex = 42;
            this.label18.Text = "手机号：";
            // 
            // lb_nickName
            // 
            this.lb_nickName.AutoSize = true;
            this.lb_nickName.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_nickName.Location = new System.Drawing.Point(56, 32);
            this.lb_nickName.Name = "lb_nickName";
            this.lb_nickName.Size = new System.Drawing.Size(85, 24);
            this.lb_nickName.TabIndex = 41;
            this.lb_nickName.Text = "姓名：";
            // 
            // btnChangePsd
            // 
            this.btnChangePsd.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChangePsd.Location = new System.Drawing.Point(161, 8);
            this.btnChangePsd.Name = "btnChangePsd";
            this.btnChangePsd.Size = new System.Drawing.Size(139, 42);
            this.btnChangePsd.TabIndex = 8;
            this.btnChangePsd.Text = "取消消费F4)";
            this.btnChangePsd.UseVisualStyleBackColor = true;
            this.btnChangePsd.Click += new System.EventHandler(this.btnChangePsd_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Location = new System.Drawing.Point(10, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(145, 42);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "新增会员(F8)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnl_From
            // 
            this.pnl_From.Controls.Add(this.gbxInfo);
            this.pnl_From.Controls.Add(this.gbxInput);
            this.pnl_From.Controls.Add(this.btnSave);
            this.pnl_From.Controls.Add(this.btnChangePsd);
            this.pnl_From.Location = new System.Drawing.Point(1, 4);
            this.pnl_From.Name = "pnl_From";
            this.pnl_From.Size = new System.Drawing.Size(885, 392);
            this.pnl_From.TabIndex = 15;
            // 
            // lblPoint
            // 
            this.lblPoint.AutoSize = true;
            this.lblPoint.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPoint.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblPoint.Location = new System.Drawing.Point(156, 265);
            this.lblPoint.Name = "lblPoint";
            this.lblPoint.Size = new System.Drawing.Size(0, 24);
            this.lblPoint.TabIndex = 56;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(56, 265);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 24);
            this.label2.TabIndex = 55;
            this.label2.Text = "积分：";
            // 
            // frmSelMember
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(249)))), ((int)(((byte)(233)))));
            this.ClientSize = new System.Drawing.Size(893, 402);
            this.Controls.Add(this.pnl_From);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelMember";
            this.ShowInTaskbar = false;
            this.Text = "读会员";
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
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lb_nickName;
        private System.Windows.Forms.Label nickName;
        private System.Windows.Forms.Label gradeName;
        private System.Windows.Forms.Label brithDay;
        private System.Windows.Forms.Label sex;
        private System.Windows.Forms.Label mobile;
        private System.Windows.Forms.Label lblPoint;
        private System.Windows.Forms.Label label2;
    }
}
