namespace POS
{
    partial class frmCustomerDisplayN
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
            this.lblStore = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblMember = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.lblIntegral = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblStore
            // 
            this.lblStore.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStore.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStore.ForeColor = System.Drawing.Color.White;
            this.lblStore.Location = new System.Drawing.Point(0, 0);
            this.lblStore.Name = "lblStore";
            this.lblStore.Size = new System.Drawing.Size(480, 50);
            this.lblStore.TabIndex = 0;
            this.lblStore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblState
            // 
            this.lblState.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblState.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblState.ForeColor = System.Drawing.Color.Yellow;
            this.lblState.Location = new System.Drawing.Point(0, 50);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(480, 70);
            this.lblState.TabIndex = 1;
            this.lblState.Text = "欢迎光临！";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMember
            // 
            this.lblMember.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMember.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMember.ForeColor = System.Drawing.Color.White;
            this.lblMember.Location = new System.Drawing.Point(0, 120);
            this.lblMember.Name = "lblMember";
            this.lblMember.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lblMember.Size = new System.Drawing.Size(480, 45);
            this.lblMember.TabIndex = 2;
            this.lblMember.Text = "会员：";
            this.lblMember.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAmount
            // 
            this.lblAmount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAmount.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAmount.ForeColor = System.Drawing.Color.White;
            this.lblAmount.Location = new System.Drawing.Point(0, 165);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lblAmount.Size = new System.Drawing.Size(480, 45);
            this.lblAmount.TabIndex = 3;
            this.lblAmount.Text = "金额：";
            this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIntegral
            // 
            this.lblIntegral.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIntegral.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIntegral.ForeColor = System.Drawing.Color.White;
            this.lblIntegral.Location = new System.Drawing.Point(0, 210);
            this.lblIntegral.Name = "lblIntegral";
            this.lblIntegral.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lblIntegral.Size = new System.Drawing.Size(480, 45);
            this.lblIntegral.TabIndex = 4;
            this.lblIntegral.Text = "积分：";
            this.lblIntegral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmCustomerDisplayN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.ClientSize = new System.Drawing.Size(480, 270);
            this.ControlBox = false;
            this.Controls.Add(this.lblIntegral);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.lblMember);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblStore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCustomerDisplayN";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "顾客显示";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCustomerDisplayN_FormClosed);
            this.Load += new System.EventHandler(this.frmCustomerDisplayN_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblStore;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblMember;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.Label lblIntegral;
    }
}
