namespace POS
{
    partial class frmDataExchange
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.lstMsg = new System.Windows.Forms.ListBox();
            this.pbExchange = new System.Windows.Forms.ProgressBar();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.Location = new System.Drawing.Point(20, 16);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(289, 20);
            this.lbTitle.TabIndex = 2;
            this.lbTitle.Text = "正在与总部交换数据，请稍候...";
            // 
            // lstMsg
            // 
            this.lstMsg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lstMsg.FormattingEnabled = true;
            this.lstMsg.ItemHeight = 16;
            this.lstMsg.Location = new System.Drawing.Point(20, 48);
            this.lstMsg.Name = "lstMsg";
            this.lstMsg.Size = new System.Drawing.Size(440, 196);
            this.lstMsg.TabIndex = 1;
            this.lstMsg.TabStop = false;
            // 
            // pbExchange
            // 
            this.pbExchange.Location = new System.Drawing.Point(20, 256);
            this.pbExchange.Maximum = 8;
            this.pbExchange.Name = "pbExchange";
            this.pbExchange.Size = new System.Drawing.Size(440, 20);
            this.pbExchange.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(335, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(125, 50);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "关闭(Esc)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmDataExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 356);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pbExchange);
            this.Controls.Add(this.lstMsg);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataExchange";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据交换";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDataExchange_FormClosing);
            this.Load += new System.EventHandler(this.frmDataExchange_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDataExchange_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.ListBox lstMsg;
        private System.Windows.Forms.ProgressBar pbExchange;
        private System.Windows.Forms.Button btnOK;
    }
}
