namespace POS
{
    partial class frmMainWin
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
                        "Enter",
                        "结算"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
                        "Esc",
                        "退出"}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
                        "*",
                        "数量"}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
                        "Home",
                        "单价"}, -1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
                        "End",
                        "金额"}, -1);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
                        "/",
                        "单品折扣"}, -1);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
                        "=",
                        "整单折扣"}, -1);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
                        "Del",
                        "删除"}, -1);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
                        "Ins",
                        "其它功能"}, -1);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
                        "PgUp",
                        "交班"}, -1);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
                        "PgDn",
                        "营业员"}, -1);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F1",
                        "帮助"}, -1);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F2",
                        "整单退货"}, -1);
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F3",
                        "单品退货"}, -1);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F4",
                        "赠送"}, -1);
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F5",
                        "商品查询"}, -1);
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F6",
                        "取消单据"}, -1);
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F7",
                        "会员"}, -1);
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F8",
                        "打开钱箱"}, -1);
            System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F9",
                        "移动支付"}, -1);
            System.Windows.Forms.ListViewItem listViewItem21 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F10",
                        "数据交换"}, -1);
            System.Windows.Forms.ListViewItem listViewItem22 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F11",
                        "挂单"}, -1);
            System.Windows.Forms.ListViewItem listViewItem23 = new System.Windows.Forms.ListViewItem(new string[] {
                        "F12",
                        "取单"}, -1);
            System.Windows.Forms.ListViewItem listViewItem24 = new System.Windows.Forms.ListViewItem(new string[] {
                        "+",
                        "重打小票"}, -1);
            this.pnlHead = new System.Windows.Forms.Panel();
            this.lb_storeName = new System.Windows.Forms.Label();
            this.lbl_StockInfo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbStatus = new System.Windows.Forms.Label();
            this.btn_NewBill = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.pnlCommand = new System.Windows.Forms.Panel();
            this.btnQty = new ControlLib.KsButton();
            this.btnPrice = new ControlLib.KsButton();
            this.btnAmount = new ControlLib.KsButton();
            this.btnDis = new ControlLib.KsButton();
            this.btnDisAll = new ControlLib.KsButton();
            this.btnDel = new ControlLib.KsButton();
            this.btnCancel = new ControlLib.KsButton();
            this.btnVIP = new ControlLib.KsButton();
            this.btnGoods = new ControlLib.KsButton();
            this.btnOther = new ControlLib.KsButton();
            this.btnBalance = new ControlLib.KsButton();
            this.btnExit = new ControlLib.KsButton();
            this.lbl_Input = new System.Windows.Forms.Label();
            this.pnlGoods = new System.Windows.Forms.Panel();
            this.pnlGoods_Scan = new System.Windows.Forms.Panel();
            this.DGV_GoodsList = new System.Windows.Forms.DataGridView();
            this.FItemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlGoods_Scan_Keyb = new System.Windows.Forms.Panel();
            this.txtSendKey = new System.Windows.Forms.TextBox();
            this.btnSeven = new System.Windows.Forms.Button();
            this.btnEight = new System.Windows.Forms.Button();
            this.btnNine = new System.Windows.Forms.Button();
            this.btnFour = new System.Windows.Forms.Button();
            this.btnFive = new System.Windows.Forms.Button();
            this.btnSix = new System.Windows.Forms.Button();
            this.btn_One = new System.Windows.Forms.Button();
            this.btnTwo = new System.Windows.Forms.Button();
            this.btnThree = new System.Windows.Forms.Button();
            this.btnZero = new System.Windows.Forms.Button();
            this.btnZero2 = new System.Windows.Forms.Button();
            this.btnPoint = new System.Windows.Forms.Button();
            this.btnBackSpace = new ControlLib.KsButton();
            this.btnClear = new ControlLib.KsButton();
            this.btnOK = new ControlLib.KsButton();
            this.btn_KeyQ = new System.Windows.Forms.Button();
            this.btn_KeyW = new System.Windows.Forms.Button();
            this.btn_KeyE = new System.Windows.Forms.Button();
            this.btn_KeyR = new System.Windows.Forms.Button();
            this.btn_KeyT = new System.Windows.Forms.Button();
            this.btn_KeyY = new System.Windows.Forms.Button();
            this.btn_KeyU = new System.Windows.Forms.Button();
            this.btn_KeyI = new System.Windows.Forms.Button();
            this.btn_KeyO = new System.Windows.Forms.Button();
            this.btn_KeyP = new System.Windows.Forms.Button();
            this.btn_KeyA = new System.Windows.Forms.Button();
            this.btn_KeyS = new System.Windows.Forms.Button();
            this.btn_KeyD = new System.Windows.Forms.Button();
            this.btn_KeyF = new System.Windows.Forms.Button();
            this.btn_KeyG = new System.Windows.Forms.Button();
            this.btn_KeyH = new System.Windows.Forms.Button();
            this.btn_KeyJ = new System.Windows.Forms.Button();
            this.btn_KeyK = new System.Windows.Forms.Button();
            this.btn_KeyL = new System.Windows.Forms.Button();
            this.btn_KeyZ = new System.Windows.Forms.Button();
            this.btn_KeyX = new System.Windows.Forms.Button();
            this.btn_KeyC = new System.Windows.Forms.Button();
            this.btn_KeyV = new System.Windows.Forms.Button();
            this.btn_KeyB = new System.Windows.Forms.Button();
            this.btn_KeyN = new System.Windows.Forms.Button();
            this.btn_KeyM = new System.Windows.Forms.Button();
            this.btn_KeyDH = new System.Windows.Forms.Button();
            this.pnlGoods_List = new ControlLib.PanelEnhanced();
            this.pcType = new ControlLib.ksPageGroup();
            this.btnBigPre = new System.Windows.Forms.Button();
            this.btnBigNext = new System.Windows.Forms.Button();
            this.pcSmallType = new ControlLib.ksPageGroup();
            this.btnSmallPre = new System.Windows.Forms.Button();
            this.btnSmallNext = new System.Windows.Forms.Button();
            this.pcGoods = new ControlLib.ksPageGroup();
            this.btnFirstpage = new System.Windows.Forms.Button();
            this.btnLastPage = new System.Windows.Forms.Button();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.btnEndPage = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lvw_Help = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.pnlData = new System.Windows.Forms.Panel();
            this.pnlData_Head = new System.Windows.Forms.Panel();
            this.lblVIP = new System.Windows.Forms.Label();
            this.lblSeller = new System.Windows.Forms.Label();
            this.lbpoint = new System.Windows.Forms.Label();
            this.lblBillNo = new System.Windows.Forms.Label();
            this.lbTip = new System.Windows.Forms.Label();
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.txtVipName = new System.Windows.Forms.TextBox();
            this.txtSpareFs = new System.Windows.Forms.TextBox();
            this.txtGetQty = new System.Windows.Forms.TextBox();
            this.txtTotalAmt = new System.Windows.Forms.TextBox();
            this.pnl_Line = new System.Windows.Forms.Panel();
            this.gridPos = new System.Windows.Forms.DataGridView();
            this.mEntryNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ggxh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mUnitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFActualPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFDiscount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFActualAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFCode1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFDisAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFReduceAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFDiscount2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mFPromType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceRowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlChange = new System.Windows.Forms.Panel();
            this.pnlChange1 = new System.Windows.Forms.Panel();
            this.lblLast = new System.Windows.Forms.Label();
            this.txtBillNo = new System.Windows.Forms.TextBox();
            this.lblChange = new System.Windows.Forms.Label();
            this.pnlData_Footer = new System.Windows.Forms.Panel();
            this.pnlData_FooterQty = new System.Windows.Forms.Panel();
            this.pnlData_FooterQty1 = new System.Windows.Forms.Panel();
            this.lbPC = new System.Windows.Forms.Label();
            this.pnlData_FooterQty2 = new System.Windows.Forms.Panel();
            this.lblScaleQty = new System.Windows.Forms.Label();
            this.pnl_LineQty = new System.Windows.Forms.Panel();
            this.lbl_Title_Qty = new System.Windows.Forms.Label();
            this.lbQty = new System.Windows.Forms.Label();
            this.lbl_Title_Amount = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.lbl_Title_RealAmt = new System.Windows.Forms.Label();
            this.lbMoney = new System.Windows.Forms.Label();
            this.pnlData_FooterS = new System.Windows.Forms.Panel();
            this.lbl_input1 = new System.Windows.Forms.Label();
            this.pnlData_FooterL = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.binMaster = new System.Windows.Forms.BindingSource(this.components);
            this.binDetail = new System.Windows.Forms.BindingSource(this.components);
            this.binRsPos = new System.Windows.Forms.BindingSource(this.components);
            this.binGoodsList = new System.Windows.Forms.BindingSource(this.components);
            this.tmrStatus = new System.Windows.Forms.Timer(this.components);
            this.tmr_runDataEx = new System.Windows.Forms.Timer(this.components);
            this.port = new System.IO.Ports.SerialPort(this.components);
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.其它功能ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSyn = new System.Windows.Forms.ToolStripMenuItem();
            this.退出系统ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExit = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlHead.SuspendLayout();
            this.pnlCommand.SuspendLayout();
            this.pnlGoods.SuspendLayout();
            this.pnlGoods_Scan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_GoodsList)).BeginInit();
            this.pnlGoods_Scan_Keyb.SuspendLayout();
            this.pnlGoods_List.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.pnlData_Head.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPos)).BeginInit();
            this.pnlChange.SuspendLayout();
            this.pnlChange1.SuspendLayout();
            this.pnlData_Footer.SuspendLayout();
            this.pnlData_FooterQty.SuspendLayout();
            this.pnlData_FooterQty1.SuspendLayout();
            this.pnlData_FooterQty2.SuspendLayout();
            this.pnlData_FooterS.SuspendLayout();
            this.pnlData_FooterL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binRsPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binGoodsList)).BeginInit();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHead
            // 
            this.pnlHead.Controls.Add(this.button1);
            this.pnlHead.Controls.Add(this.btn_NewBill);
            this.pnlHead.Controls.Add(this.lbStatus);
            this.pnlHead.Controls.Add(this.label4);
            this.pnlHead.Controls.Add(this.lbl_StockInfo);
            this.pnlHead.Controls.Add(this.lb_storeName);
            this.pnlHead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHead.ForeColor = System.Drawing.Color.White;
            this.pnlHead.Location = new System.Drawing.Point(0, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.Size = new System.Drawing.Size(1024, 44);
            this.pnlHead.TabIndex = 0;
            // 
            // lb_storeName
            // 
            this.lb_storeName.AutoSize = true;
            this.lb_storeName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_storeName.Location = new System.Drawing.Point(10, 14);
            this.lb_storeName.Name = "lb_storeName";
            this.lb_storeName.Size = new System.Drawing.Size(60, 16);
            this.lb_storeName.TabIndex = 0;
            this.lb_storeName.Text = "门店：";
            // 
            // lbl_StockInfo
            // 
            this.lbl_StockInfo.AutoSize = true;
            this.lbl_StockInfo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_StockInfo.Location = new System.Drawing.Point(230, 14);
            this.lbl_StockInfo.Name = "lbl_StockInfo";
            this.lbl_StockInfo.Size = new System.Drawing.Size(60, 16);
            this.lbl_StockInfo.TabIndex = 1;
            this.lbl_StockInfo.Text = "收银员:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(470, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "日期:";
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbStatus.Location = new System.Drawing.Point(664, 14);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(60, 16);
            this.lbStatus.TabIndex = 3;
            this.lbStatus.Text = "状态:联机";
            // 
            // btn_NewBill
            // 
            this.btn_NewBill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_NewBill.BackColor = System.Drawing.Color.Orange;
            this.btn_NewBill.ForeColor = System.Drawing.Color.Black;
            this.btn_NewBill.Visible = false;
            this.btn_NewBill.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_NewBill.Location = new System.Drawing.Point(790, 6);
            this.btn_NewBill.Name = "btn_NewBill";
            this.btn_NewBill.Size = new System.Drawing.Size(130, 32);
            this.btn_NewBill.TabIndex = 4;
            this.btn_NewBill.TabStop = false;
            this.btn_NewBill.Text = "最新订单(0)";
            this.btn_NewBill.Click += new System.EventHandler(this.btn_NewBill_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new System.Drawing.Point(926, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 32);
            this.button1.TabIndex = 5;
            this.button1.TabStop = false;
            this.button1.Text = "数据更新";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pnlCommand
            // 
            this.pnlCommand.Controls.Add(this.lbl_Input);
            this.pnlCommand.Controls.Add(this.btnQty);
            this.pnlCommand.Controls.Add(this.btnPrice);
            this.pnlCommand.Controls.Add(this.btnAmount);
            this.pnlCommand.Controls.Add(this.btnDis);
            this.pnlCommand.Controls.Add(this.btnDisAll);
            this.pnlCommand.Controls.Add(this.btnDel);
            this.pnlCommand.Controls.Add(this.btnCancel);
            this.pnlCommand.Controls.Add(this.btnVIP);
            this.pnlCommand.Controls.Add(this.btnGoods);
            this.pnlCommand.Controls.Add(this.btnOther);
            this.pnlCommand.Controls.Add(this.btnBalance);
            this.pnlCommand.Controls.Add(this.btnExit);
            this.pnlCommand.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlCommand.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCommand.Location = new System.Drawing.Point(0, 696);
            this.pnlCommand.Name = "pnlCommand";
            this.pnlCommand.Size = new System.Drawing.Size(1024, 72);
            this.pnlCommand.TabIndex = 1;
            // 
            // btnQty
            // 
            this.btnQty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnQty.ButtonText = "数量";
            this.btnQty.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQty.Location = new System.Drawing.Point(4, 4);
            this.btnQty.Name = "btnQty";
            this.btnQty.Size = new System.Drawing.Size(80, 64);
            this.btnQty.TabIndex = 0;
            this.btnQty.TabStop = false;
            this.btnQty.Text = "*";
            this.btnQty.Click += new System.EventHandler(this.btnQty_Click);
            // 
            // btnPrice
            // 
            this.btnPrice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnPrice.ButtonText = "单价";
            this.btnPrice.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrice.Location = new System.Drawing.Point(88, 4);
            this.btnPrice.Name = "btnPrice";
            this.btnPrice.Size = new System.Drawing.Size(80, 64);
            this.btnPrice.TabIndex = 1;
            this.btnPrice.TabStop = false;
            this.btnPrice.Text = "Home";
            this.btnPrice.Click += new System.EventHandler(this.btnPrice_Click);
            // 
            // btnAmount
            // 
            this.btnAmount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnAmount.ButtonText = "金额";
            this.btnAmount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAmount.Location = new System.Drawing.Point(172, 4);
            this.btnAmount.Name = "btnAmount";
            this.btnAmount.Size = new System.Drawing.Size(80, 64);
            this.btnAmount.TabIndex = 2;
            this.btnAmount.TabStop = false;
            this.btnAmount.Text = "End";
            this.btnAmount.Click += new System.EventHandler(this.btnAmount_Click);
            // 
            // btnDis
            // 
            this.btnDis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnDis.ButtonText = "单品折扣";
            this.btnDis.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDis.Location = new System.Drawing.Point(256, 4);
            this.btnDis.Name = "btnDis";
            this.btnDis.Size = new System.Drawing.Size(80, 64);
            this.btnDis.TabIndex = 3;
            this.btnDis.TabStop = false;
            this.btnDis.Text = "/";
            this.btnDis.Click += new System.EventHandler(this.btnDis_Click);
            // 
            // btnDisAll
            // 
            this.btnDisAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnDisAll.ButtonText = "整单折扣";
            this.btnDisAll.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDisAll.Location = new System.Drawing.Point(340, 4);
            this.btnDisAll.Name = "btnDisAll";
            this.btnDisAll.Size = new System.Drawing.Size(80, 64);
            this.btnDisAll.TabIndex = 4;
            this.btnDisAll.TabStop = false;
            this.btnDisAll.Text = "=";
            this.btnDisAll.Click += new System.EventHandler(this.btnDisAll_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnDel.ButtonText = "删除";
            this.btnDel.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Location = new System.Drawing.Point(424, 4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(80, 64);
            this.btnDel.TabIndex = 5;
            this.btnDel.TabStop = false;
            this.btnDel.Text = "Del";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(508, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 64);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "F6";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnVIP
            // 
            this.btnVIP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnVIP.ButtonText = "会员";
            this.btnVIP.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVIP.Location = new System.Drawing.Point(592, 4);
            this.btnVIP.Name = "btnVIP";
            this.btnVIP.Size = new System.Drawing.Size(80, 64);
            this.btnVIP.TabIndex = 7;
            this.btnVIP.TabStop = false;
            this.btnVIP.Text = "F7";
            this.btnVIP.Click += new System.EventHandler(this.btnVIP_Click);
            // 
            // btnGoods
            // 
            this.btnGoods.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnGoods.ButtonText = "图形";
            this.btnGoods.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGoods.Location = new System.Drawing.Point(676, 4);
            this.btnGoods.Name = "btnGoods";
            this.btnGoods.Size = new System.Drawing.Size(80, 64);
            this.btnGoods.TabIndex = 8;
            this.btnGoods.TabStop = false;
            this.btnGoods.Text = "";
            this.btnGoods.Click += new System.EventHandler(this.btnGoods_Click);
            // 
            // btnOther
            // 
            this.btnOther.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnOther.ButtonText = "其它";
            this.btnOther.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOther.Location = new System.Drawing.Point(760, 4);
            this.btnOther.Name = "btnOther";
            this.btnOther.Size = new System.Drawing.Size(80, 64);
            this.btnOther.TabIndex = 9;
            this.btnOther.TabStop = false;
            this.btnOther.Text = "Ins";
            this.btnOther.Click += new System.EventHandler(this.btnOther_Click);
            // 
            // btnBalance
            // 
            this.btnBalance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnBalance.ButtonText = "结算";
            this.btnBalance.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBalance.Location = new System.Drawing.Point(844, 4);
            this.btnBalance.Name = "btnBalance";
            this.btnBalance.Size = new System.Drawing.Size(80, 64);
            this.btnBalance.TabIndex = 10;
            this.btnBalance.TabStop = false;
            this.btnBalance.Text = "Enter";
            this.btnBalance.Click += new System.EventHandler(this.btnBalance_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnExit.ButtonText = "退出";
            this.btnExit.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit.Location = new System.Drawing.Point(928, 4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(80, 64);
            this.btnExit.TabIndex = 11;
            this.btnExit.TabStop = false;
            this.btnExit.Text = "Esc";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lbl_Input
            // 
            this.lbl_Input.AutoSize = true;
            this.lbl_Input.Visible = false;
            this.lbl_Input.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Input.Location = new System.Drawing.Point(20, 17);
            this.lbl_Input.Name = "lbl_Input";
            this.lbl_Input.Size = new System.Drawing.Size(60, 16);
            this.lbl_Input.TabIndex = 12;
            this.lbl_Input.Text = "输入:";
            // 
            // pnlGoods
            // 
            this.pnlGoods.Controls.Add(this.pnlGoods_List);
            this.pnlGoods.Controls.Add(this.pnlGoods_Scan);
            this.pnlGoods.Controls.Add(this.lvw_Help);
            this.pnlGoods.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlGoods.Location = new System.Drawing.Point(684, 44);
            this.pnlGoods.Name = "pnlGoods";
            this.pnlGoods.Size = new System.Drawing.Size(340, 652);
            this.pnlGoods.TabIndex = 2;
            // 
            // pnlGoods_Scan
            // 
            this.pnlGoods_Scan.Controls.Add(this.DGV_GoodsList);
            this.pnlGoods_Scan.Controls.Add(this.pnlGoods_Scan_Keyb);
            this.pnlGoods_Scan.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlGoods_Scan.Location = new System.Drawing.Point(0, 0);
            this.pnlGoods_Scan.Name = "pnlGoods_Scan";
            this.pnlGoods_Scan.Size = new System.Drawing.Size(340, 652);
            this.pnlGoods_Scan.TabIndex = 0;
            // 
            // DGV_GoodsList
            // 
            this.DGV_GoodsList.AllowUserToAddRows = false;
            this.DGV_GoodsList.AllowUserToDeleteRows = false;
            this.DGV_GoodsList.AutoGenerateColumns = false;
            this.DGV_GoodsList.BackgroundColor = System.Drawing.Color.White;
            this.DGV_GoodsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DGV_GoodsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.FItemID,
                        this.dataGridViewTextBoxColumn2,
                        this.dataGridViewTextBoxColumn4,
                        this.dataGridViewTextBoxColumn5,
                        this.dataGridViewTextBoxColumn6});
            this.DGV_GoodsList.DataSource = this.binGoodsList;
            this.DGV_GoodsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV_GoodsList.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DGV_GoodsList.Location = new System.Drawing.Point(0, 0);
            this.DGV_GoodsList.MultiSelect = false;
            this.DGV_GoodsList.Name = "DGV_GoodsList";
            this.DGV_GoodsList.ReadOnly = true;
            this.DGV_GoodsList.RowHeadersVisible = false;
            this.DGV_GoodsList.RowTemplate.Height = 26;
            this.DGV_GoodsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV_GoodsList.Size = new System.Drawing.Size(340, 280);
            this.DGV_GoodsList.TabIndex = 0;
            this.DGV_GoodsList.TabStop = false;
            this.DGV_GoodsList.DoubleClick += new System.EventHandler(this.DGV_GoodsList_DoubleClick);
            // 
            // FItemID
            // 
            this.FItemID.DataPropertyName = "FItemID";
            this.FItemID.HeaderText = "ID";
            this.FItemID.Name = "FItemID";
            this.FItemID.ReadOnly = true;
            this.FItemID.Width = 60;
            this.FItemID.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "FNumber";
            this.dataGridViewTextBoxColumn2.HeaderText = "编码";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 90;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "prmc";
            this.dataGridViewTextBoxColumn4.HeaderText = "品名";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 140;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "ggxh";
            this.dataGridViewTextBoxColumn5.HeaderText = "规格";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 50;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "UnitName";
            this.dataGridViewTextBoxColumn6.HeaderText = "单位";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 40;
            // 
            // pnlGoods_Scan_Keyb
            // 
            this.pnlGoods_Scan_Keyb.Controls.Add(this.txtSendKey);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnSeven);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnEight);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnNine);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnFour);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnFive);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnSix);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_One);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnTwo);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnThree);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnZero);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnZero2);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnPoint);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnBackSpace);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnClear);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btnOK);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyQ);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyW);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyE);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyR);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyT);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyY);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyU);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyI);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyO);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyP);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyA);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyS);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyD);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyF);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyG);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyH);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyJ);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyK);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyL);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyZ);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyX);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyC);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyV);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyB);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyN);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyM);
            this.pnlGoods_Scan_Keyb.Controls.Add(this.btn_KeyDH);
            this.pnlGoods_Scan_Keyb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlGoods_Scan_Keyb.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlGoods_Scan_Keyb.Location = new System.Drawing.Point(0, 280);
            this.pnlGoods_Scan_Keyb.Name = "pnlGoods_Scan_Keyb";
            this.pnlGoods_Scan_Keyb.Size = new System.Drawing.Size(340, 372);
            this.pnlGoods_Scan_Keyb.TabIndex = 1;
            // 
            // txtSendKey
            // 
            this.txtSendKey.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSendKey.Location = new System.Drawing.Point(2, 5);
            this.txtSendKey.Name = "txtSendKey";
            this.txtSendKey.Size = new System.Drawing.Size(328, 35);
            this.txtSendKey.TabIndex = 0;
            this.txtSendKey.TextChanged += new System.EventHandler(this.txtSendKey_TextChanged);
            this.txtSendKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
            this.txtSendKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInput_KeyPress);
            this.txtSendKey.Leave += new System.EventHandler(this.txtSendKey_Leave);
            // 
            // btnSeven
            // 
            this.btnSeven.BackColor = System.Drawing.Color.White;
            this.btnSeven.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSeven.Location = new System.Drawing.Point(2, 42);
            this.btnSeven.Name = "btnSeven";
            this.btnSeven.Size = new System.Drawing.Size(80, 48);
            this.btnSeven.TabIndex = 1;
            this.btnSeven.TabStop = false;
            this.btnSeven.Text = "7";
            this.btnSeven.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnEight
            // 
            this.btnEight.BackColor = System.Drawing.Color.White;
            this.btnEight.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEight.Location = new System.Drawing.Point(84, 42);
            this.btnEight.Name = "btnEight";
            this.btnEight.Size = new System.Drawing.Size(80, 48);
            this.btnEight.TabIndex = 2;
            this.btnEight.TabStop = false;
            this.btnEight.Text = "8";
            this.btnEight.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnNine
            // 
            this.btnNine.BackColor = System.Drawing.Color.White;
            this.btnNine.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNine.Location = new System.Drawing.Point(166, 42);
            this.btnNine.Name = "btnNine";
            this.btnNine.Size = new System.Drawing.Size(80, 48);
            this.btnNine.TabIndex = 3;
            this.btnNine.TabStop = false;
            this.btnNine.Text = "9";
            this.btnNine.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnFour
            // 
            this.btnFour.BackColor = System.Drawing.Color.White;
            this.btnFour.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFour.Location = new System.Drawing.Point(2, 92);
            this.btnFour.Name = "btnFour";
            this.btnFour.Size = new System.Drawing.Size(80, 48);
            this.btnFour.TabIndex = 4;
            this.btnFour.TabStop = false;
            this.btnFour.Text = "4";
            this.btnFour.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnFive
            // 
            this.btnFive.BackColor = System.Drawing.Color.White;
            this.btnFive.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFive.Location = new System.Drawing.Point(84, 92);
            this.btnFive.Name = "btnFive";
            this.btnFive.Size = new System.Drawing.Size(80, 48);
            this.btnFive.TabIndex = 5;
            this.btnFive.TabStop = false;
            this.btnFive.Text = "5";
            this.btnFive.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnSix
            // 
            this.btnSix.BackColor = System.Drawing.Color.White;
            this.btnSix.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSix.Location = new System.Drawing.Point(166, 92);
            this.btnSix.Name = "btnSix";
            this.btnSix.Size = new System.Drawing.Size(80, 48);
            this.btnSix.TabIndex = 6;
            this.btnSix.TabStop = false;
            this.btnSix.Text = "6";
            this.btnSix.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_One
            // 
            this.btn_One.BackColor = System.Drawing.Color.White;
            this.btn_One.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_One.Location = new System.Drawing.Point(2, 142);
            this.btn_One.Name = "btn_One";
            this.btn_One.Size = new System.Drawing.Size(80, 48);
            this.btn_One.TabIndex = 7;
            this.btn_One.TabStop = false;
            this.btn_One.Text = "1";
            this.btn_One.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnTwo
            // 
            this.btnTwo.BackColor = System.Drawing.Color.White;
            this.btnTwo.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTwo.Location = new System.Drawing.Point(84, 142);
            this.btnTwo.Name = "btnTwo";
            this.btnTwo.Size = new System.Drawing.Size(80, 48);
            this.btnTwo.TabIndex = 8;
            this.btnTwo.TabStop = false;
            this.btnTwo.Text = "2";
            this.btnTwo.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnThree
            // 
            this.btnThree.BackColor = System.Drawing.Color.White;
            this.btnThree.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnThree.Location = new System.Drawing.Point(166, 142);
            this.btnThree.Name = "btnThree";
            this.btnThree.Size = new System.Drawing.Size(80, 48);
            this.btnThree.TabIndex = 9;
            this.btnThree.TabStop = false;
            this.btnThree.Text = "3";
            this.btnThree.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnZero
            // 
            this.btnZero.BackColor = System.Drawing.Color.White;
            this.btnZero.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnZero.Location = new System.Drawing.Point(2, 192);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new System.Drawing.Size(80, 48);
            this.btnZero.TabIndex = 10;
            this.btnZero.TabStop = false;
            this.btnZero.Text = "0";
            this.btnZero.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnZero2
            // 
            this.btnZero2.BackColor = System.Drawing.Color.White;
            this.btnZero2.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnZero2.Location = new System.Drawing.Point(84, 192);
            this.btnZero2.Name = "btnZero2";
            this.btnZero2.Size = new System.Drawing.Size(80, 48);
            this.btnZero2.TabIndex = 11;
            this.btnZero2.TabStop = false;
            this.btnZero2.Text = "00";
            this.btnZero2.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnPoint
            // 
            this.btnPoint.BackColor = System.Drawing.Color.White;
            this.btnPoint.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPoint.Location = new System.Drawing.Point(166, 192);
            this.btnPoint.Name = "btnPoint";
            this.btnPoint.Size = new System.Drawing.Size(80, 48);
            this.btnPoint.TabIndex = 12;
            this.btnPoint.TabStop = false;
            this.btnPoint.Text = ".";
            this.btnPoint.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btnBackSpace
            // 
            this.btnBackSpace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnBackSpace.ButtonText = "退格";
            this.btnBackSpace.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBackSpace.Location = new System.Drawing.Point(248, 42);
            this.btnBackSpace.Name = "btnBackSpace";
            this.btnBackSpace.Size = new System.Drawing.Size(82, 48);
            this.btnBackSpace.TabIndex = 13;
            this.btnBackSpace.TabStop = false;
            this.btnBackSpace.Text = "";
            this.btnBackSpace.Click += new System.EventHandler(this.btnBackSpace_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnClear.ButtonText = "清除";
            this.btnClear.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.Location = new System.Drawing.Point(248, 92);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(82, 48);
            this.btnClear.TabIndex = 14;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnOK.ButtonText = "确定";
            this.btnOK.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(248, 142);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 98);
            this.btnOK.TabIndex = 15;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btn_KeyQ
            // 
            this.btn_KeyQ.BackColor = System.Drawing.Color.White;
            this.btn_KeyQ.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyQ.Location = new System.Drawing.Point(2, 246);
            this.btn_KeyQ.Name = "btn_KeyQ";
            this.btn_KeyQ.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyQ.TabIndex = 16;
            this.btn_KeyQ.TabStop = false;
            this.btn_KeyQ.Text = "Q";
            this.btn_KeyQ.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyW
            // 
            this.btn_KeyW.BackColor = System.Drawing.Color.White;
            this.btn_KeyW.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyW.Location = new System.Drawing.Point(35, 246);
            this.btn_KeyW.Name = "btn_KeyW";
            this.btn_KeyW.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyW.TabIndex = 17;
            this.btn_KeyW.TabStop = false;
            this.btn_KeyW.Text = "W";
            this.btn_KeyW.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyE
            // 
            this.btn_KeyE.BackColor = System.Drawing.Color.White;
            this.btn_KeyE.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyE.Location = new System.Drawing.Point(68, 246);
            this.btn_KeyE.Name = "btn_KeyE";
            this.btn_KeyE.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyE.TabIndex = 18;
            this.btn_KeyE.TabStop = false;
            this.btn_KeyE.Text = "E";
            this.btn_KeyE.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyR
            // 
            this.btn_KeyR.BackColor = System.Drawing.Color.White;
            this.btn_KeyR.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyR.Location = new System.Drawing.Point(101, 246);
            this.btn_KeyR.Name = "btn_KeyR";
            this.btn_KeyR.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyR.TabIndex = 19;
            this.btn_KeyR.TabStop = false;
            this.btn_KeyR.Text = "R";
            this.btn_KeyR.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyT
            // 
            this.btn_KeyT.BackColor = System.Drawing.Color.White;
            this.btn_KeyT.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyT.Location = new System.Drawing.Point(134, 246);
            this.btn_KeyT.Name = "btn_KeyT";
            this.btn_KeyT.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyT.TabIndex = 20;
            this.btn_KeyT.TabStop = false;
            this.btn_KeyT.Text = "T";
            this.btn_KeyT.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyY
            // 
            this.btn_KeyY.BackColor = System.Drawing.Color.White;
            this.btn_KeyY.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyY.Location = new System.Drawing.Point(167, 246);
            this.btn_KeyY.Name = "btn_KeyY";
            this.btn_KeyY.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyY.TabIndex = 21;
            this.btn_KeyY.TabStop = false;
            this.btn_KeyY.Text = "Y";
            this.btn_KeyY.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyU
            // 
            this.btn_KeyU.BackColor = System.Drawing.Color.White;
            this.btn_KeyU.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyU.Location = new System.Drawing.Point(200, 246);
            this.btn_KeyU.Name = "btn_KeyU";
            this.btn_KeyU.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyU.TabIndex = 22;
            this.btn_KeyU.TabStop = false;
            this.btn_KeyU.Text = "U";
            this.btn_KeyU.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyI
            // 
            this.btn_KeyI.BackColor = System.Drawing.Color.White;
            this.btn_KeyI.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyI.Location = new System.Drawing.Point(233, 246);
            this.btn_KeyI.Name = "btn_KeyI";
            this.btn_KeyI.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyI.TabIndex = 23;
            this.btn_KeyI.TabStop = false;
            this.btn_KeyI.Text = "I";
            this.btn_KeyI.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyO
            // 
            this.btn_KeyO.BackColor = System.Drawing.Color.White;
            this.btn_KeyO.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyO.Location = new System.Drawing.Point(266, 246);
            this.btn_KeyO.Name = "btn_KeyO";
            this.btn_KeyO.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyO.TabIndex = 24;
            this.btn_KeyO.TabStop = false;
            this.btn_KeyO.Text = "O";
            this.btn_KeyO.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyP
            // 
            this.btn_KeyP.BackColor = System.Drawing.Color.White;
            this.btn_KeyP.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyP.Location = new System.Drawing.Point(299, 246);
            this.btn_KeyP.Name = "btn_KeyP";
            this.btn_KeyP.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyP.TabIndex = 25;
            this.btn_KeyP.TabStop = false;
            this.btn_KeyP.Text = "P";
            this.btn_KeyP.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyA
            // 
            this.btn_KeyA.BackColor = System.Drawing.Color.White;
            this.btn_KeyA.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyA.Location = new System.Drawing.Point(10, 287);
            this.btn_KeyA.Name = "btn_KeyA";
            this.btn_KeyA.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyA.TabIndex = 26;
            this.btn_KeyA.TabStop = false;
            this.btn_KeyA.Text = "A";
            this.btn_KeyA.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyS
            // 
            this.btn_KeyS.BackColor = System.Drawing.Color.White;
            this.btn_KeyS.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyS.Location = new System.Drawing.Point(43, 287);
            this.btn_KeyS.Name = "btn_KeyS";
            this.btn_KeyS.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyS.TabIndex = 27;
            this.btn_KeyS.TabStop = false;
            this.btn_KeyS.Text = "S";
            this.btn_KeyS.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyD
            // 
            this.btn_KeyD.BackColor = System.Drawing.Color.White;
            this.btn_KeyD.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyD.Location = new System.Drawing.Point(76, 287);
            this.btn_KeyD.Name = "btn_KeyD";
            this.btn_KeyD.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyD.TabIndex = 28;
            this.btn_KeyD.TabStop = false;
            this.btn_KeyD.Text = "D";
            this.btn_KeyD.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyF
            // 
            this.btn_KeyF.BackColor = System.Drawing.Color.White;
            this.btn_KeyF.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyF.Location = new System.Drawing.Point(109, 287);
            this.btn_KeyF.Name = "btn_KeyF";
            this.btn_KeyF.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyF.TabIndex = 29;
            this.btn_KeyF.TabStop = false;
            this.btn_KeyF.Text = "F";
            this.btn_KeyF.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyG
            // 
            this.btn_KeyG.BackColor = System.Drawing.Color.White;
            this.btn_KeyG.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyG.Location = new System.Drawing.Point(142, 287);
            this.btn_KeyG.Name = "btn_KeyG";
            this.btn_KeyG.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyG.TabIndex = 30;
            this.btn_KeyG.TabStop = false;
            this.btn_KeyG.Text = "G";
            this.btn_KeyG.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyH
            // 
            this.btn_KeyH.BackColor = System.Drawing.Color.White;
            this.btn_KeyH.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyH.Location = new System.Drawing.Point(175, 287);
            this.btn_KeyH.Name = "btn_KeyH";
            this.btn_KeyH.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyH.TabIndex = 31;
            this.btn_KeyH.TabStop = false;
            this.btn_KeyH.Text = "H";
            this.btn_KeyH.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyJ
            // 
            this.btn_KeyJ.BackColor = System.Drawing.Color.White;
            this.btn_KeyJ.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyJ.Location = new System.Drawing.Point(208, 287);
            this.btn_KeyJ.Name = "btn_KeyJ";
            this.btn_KeyJ.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyJ.TabIndex = 32;
            this.btn_KeyJ.TabStop = false;
            this.btn_KeyJ.Text = "J";
            this.btn_KeyJ.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyK
            // 
            this.btn_KeyK.BackColor = System.Drawing.Color.White;
            this.btn_KeyK.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyK.Location = new System.Drawing.Point(241, 287);
            this.btn_KeyK.Name = "btn_KeyK";
            this.btn_KeyK.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyK.TabIndex = 33;
            this.btn_KeyK.TabStop = false;
            this.btn_KeyK.Text = "K";
            this.btn_KeyK.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyL
            // 
            this.btn_KeyL.BackColor = System.Drawing.Color.White;
            this.btn_KeyL.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyL.Location = new System.Drawing.Point(274, 287);
            this.btn_KeyL.Name = "btn_KeyL";
            this.btn_KeyL.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyL.TabIndex = 34;
            this.btn_KeyL.TabStop = false;
            this.btn_KeyL.Text = "L";
            this.btn_KeyL.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyZ
            // 
            this.btn_KeyZ.BackColor = System.Drawing.Color.White;
            this.btn_KeyZ.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyZ.Location = new System.Drawing.Point(18, 328);
            this.btn_KeyZ.Name = "btn_KeyZ";
            this.btn_KeyZ.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyZ.TabIndex = 36;
            this.btn_KeyZ.TabStop = false;
            this.btn_KeyZ.Text = "Z";
            this.btn_KeyZ.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyX
            // 
            this.btn_KeyX.BackColor = System.Drawing.Color.White;
            this.btn_KeyX.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyX.Location = new System.Drawing.Point(51, 328);
            this.btn_KeyX.Name = "btn_KeyX";
            this.btn_KeyX.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyX.TabIndex = 37;
            this.btn_KeyX.TabStop = false;
            this.btn_KeyX.Text = "X";
            this.btn_KeyX.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyC
            // 
            this.btn_KeyC.BackColor = System.Drawing.Color.White;
            this.btn_KeyC.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyC.Location = new System.Drawing.Point(84, 328);
            this.btn_KeyC.Name = "btn_KeyC";
            this.btn_KeyC.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyC.TabIndex = 38;
            this.btn_KeyC.TabStop = false;
            this.btn_KeyC.Text = "C";
            this.btn_KeyC.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyV
            // 
            this.btn_KeyV.BackColor = System.Drawing.Color.White;
            this.btn_KeyV.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyV.Location = new System.Drawing.Point(117, 328);
            this.btn_KeyV.Name = "btn_KeyV";
            this.btn_KeyV.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyV.TabIndex = 39;
            this.btn_KeyV.TabStop = false;
            this.btn_KeyV.Text = "V";
            this.btn_KeyV.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyB
            // 
            this.btn_KeyB.BackColor = System.Drawing.Color.White;
            this.btn_KeyB.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyB.Location = new System.Drawing.Point(150, 328);
            this.btn_KeyB.Name = "btn_KeyB";
            this.btn_KeyB.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyB.TabIndex = 40;
            this.btn_KeyB.TabStop = false;
            this.btn_KeyB.Text = "B";
            this.btn_KeyB.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyN
            // 
            this.btn_KeyN.BackColor = System.Drawing.Color.White;
            this.btn_KeyN.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyN.Location = new System.Drawing.Point(183, 328);
            this.btn_KeyN.Name = "btn_KeyN";
            this.btn_KeyN.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyN.TabIndex = 41;
            this.btn_KeyN.TabStop = false;
            this.btn_KeyN.Text = "N";
            this.btn_KeyN.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyM
            // 
            this.btn_KeyM.BackColor = System.Drawing.Color.White;
            this.btn_KeyM.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyM.Location = new System.Drawing.Point(216, 328);
            this.btn_KeyM.Name = "btn_KeyM";
            this.btn_KeyM.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyM.TabIndex = 42;
            this.btn_KeyM.TabStop = false;
            this.btn_KeyM.Text = "M";
            this.btn_KeyM.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // btn_KeyDH
            // 
            this.btn_KeyDH.BackColor = System.Drawing.Color.White;
            this.btn_KeyDH.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_KeyDH.Location = new System.Drawing.Point(249, 328);
            this.btn_KeyDH.Name = "btn_KeyDH";
            this.btn_KeyDH.Size = new System.Drawing.Size(32, 39);
            this.btn_KeyDH.TabIndex = 43;
            this.btn_KeyDH.TabStop = false;
            this.btn_KeyDH.Text = ",";
            this.btn_KeyDH.Click += new System.EventHandler(this.btn_One_Click);
            // 
            // pnlGoods_List
            // 
            this.pnlGoods_List.Controls.Add(this.pcType);
            this.pnlGoods_List.Controls.Add(this.btnBigPre);
            this.pnlGoods_List.Controls.Add(this.btnBigNext);
            this.pnlGoods_List.Controls.Add(this.pcSmallType);
            this.pnlGoods_List.Controls.Add(this.btnSmallPre);
            this.pnlGoods_List.Controls.Add(this.btnSmallNext);
            this.pnlGoods_List.Controls.Add(this.pcGoods);
            this.pnlGoods_List.Controls.Add(this.btnFirstpage);
            this.pnlGoods_List.Controls.Add(this.btnLastPage);
            this.pnlGoods_List.Controls.Add(this.btnNextPage);
            this.pnlGoods_List.Controls.Add(this.btnEndPage);
            this.pnlGoods_List.Controls.Add(this.btnRefresh);
            this.pnlGoods_List.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGoods_List.Location = new System.Drawing.Point(340, 0);
            this.pnlGoods_List.Name = "pnlGoods_List";
            this.pnlGoods_List.Size = new System.Drawing.Size(0, 652);
            this.pnlGoods_List.TabIndex = 1;
            this.pnlGoods_List.Visible = false;
            // 
            // pcType
            // 
            this.pcType.BackColor = System.Drawing.Color.White;
            this.pcType.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pcType.Location = new System.Drawing.Point(2, 2);
            this.pcType.Name = "pcType";
            this.pcType.Size = new System.Drawing.Size(470, 122);
            this.pcType.TabIndex = 0;
            this.pcType.TabStop = false;
            // 
            // btnBigPre
            // 
            this.btnBigPre.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigPre.Location = new System.Drawing.Point(474, 2);
            this.btnBigPre.Name = "btnBigPre";
            this.btnBigPre.Size = new System.Drawing.Size(44, 60);
            this.btnBigPre.TabIndex = 1;
            this.btnBigPre.TabStop = false;
            this.btnBigPre.Text = "▲";
            this.btnBigPre.Click += new System.EventHandler(this.btnBigPre_Click);
            // 
            // btnBigNext
            // 
            this.btnBigNext.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigNext.Location = new System.Drawing.Point(474, 64);
            this.btnBigNext.Name = "btnBigNext";
            this.btnBigNext.Size = new System.Drawing.Size(44, 60);
            this.btnBigNext.TabIndex = 2;
            this.btnBigNext.TabStop = false;
            this.btnBigNext.Text = "▼";
            this.btnBigNext.Click += new System.EventHandler(this.btnBigNext_Click);
            // 
            // pcSmallType
            // 
            this.pcSmallType.BackColor = System.Drawing.Color.White;
            this.pcSmallType.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pcSmallType.Location = new System.Drawing.Point(2, 128);
            this.pcSmallType.Name = "pcSmallType";
            this.pcSmallType.Size = new System.Drawing.Size(470, 122);
            this.pcSmallType.TabIndex = 3;
            this.pcSmallType.TabStop = false;
            // 
            // btnSmallPre
            // 
            this.btnSmallPre.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSmallPre.Location = new System.Drawing.Point(474, 128);
            this.btnSmallPre.Name = "btnSmallPre";
            this.btnSmallPre.Size = new System.Drawing.Size(44, 60);
            this.btnSmallPre.TabIndex = 4;
            this.btnSmallPre.TabStop = false;
            this.btnSmallPre.Text = "▲";
            this.btnSmallPre.Click += new System.EventHandler(this.btnSmallPre_Click);
            // 
            // btnSmallNext
            // 
            this.btnSmallNext.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSmallNext.Location = new System.Drawing.Point(474, 190);
            this.btnSmallNext.Name = "btnSmallNext";
            this.btnSmallNext.Size = new System.Drawing.Size(44, 60);
            this.btnSmallNext.TabIndex = 5;
            this.btnSmallNext.TabStop = false;
            this.btnSmallNext.Text = "▼";
            this.btnSmallNext.Click += new System.EventHandler(this.btnSmallNext_Click);
            // 
            // pcGoods
            // 
            this.pcGoods.BackColor = System.Drawing.Color.White;
            this.pcGoods.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pcGoods.Location = new System.Drawing.Point(2, 254);
            this.pcGoods.Name = "pcGoods";
            this.pcGoods.Size = new System.Drawing.Size(516, 350);
            this.pcGoods.TabIndex = 6;
            this.pcGoods.TabStop = false;
            // 
            // btnFirstpage
            // 
            this.btnFirstpage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFirstpage.Location = new System.Drawing.Point(2, 608);
            this.btnFirstpage.Name = "btnFirstpage";
            this.btnFirstpage.Size = new System.Drawing.Size(100, 40);
            this.btnFirstpage.TabIndex = 7;
            this.btnFirstpage.TabStop = false;
            this.btnFirstpage.Text = "首页";
            this.btnFirstpage.Click += new System.EventHandler(this.btnFirstpage_Click);
            // 
            // btnLastPage
            // 
            this.btnLastPage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLastPage.Location = new System.Drawing.Point(106, 608);
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(100, 40);
            this.btnLastPage.TabIndex = 8;
            this.btnLastPage.TabStop = false;
            this.btnLastPage.Text = "上页";
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextPage.Location = new System.Drawing.Point(210, 608);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(100, 40);
            this.btnNextPage.TabIndex = 9;
            this.btnNextPage.TabStop = false;
            this.btnNextPage.Text = "下页";
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnEndPage
            // 
            this.btnEndPage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEndPage.Location = new System.Drawing.Point(314, 608);
            this.btnEndPage.Name = "btnEndPage";
            this.btnEndPage.Size = new System.Drawing.Size(100, 40);
            this.btnEndPage.TabIndex = 10;
            this.btnEndPage.TabStop = false;
            this.btnEndPage.Text = "末页";
            this.btnEndPage.Click += new System.EventHandler(this.btnEndPage_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRefresh.Location = new System.Drawing.Point(418, 608);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(100, 40);
            this.btnRefresh.TabIndex = 11;
            this.btnRefresh.TabStop = false;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lvw_Help
            // 
            this.lvw_Help.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.columnHeader1,
                        this.columnHeader2});
            this.lvw_Help.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lvw_Help.FullRowSelect = true;
            this.lvw_Help.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvw_Help.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
                        listViewItem1,
                        listViewItem2,
                        listViewItem3,
                        listViewItem4,
                        listViewItem5,
                        listViewItem6,
                        listViewItem7,
                        listViewItem8,
                        listViewItem9,
                        listViewItem10,
                        listViewItem11,
                        listViewItem12,
                        listViewItem13,
                        listViewItem14,
                        listViewItem15,
                        listViewItem16,
                        listViewItem17,
                        listViewItem18,
                        listViewItem19,
                        listViewItem20,
                        listViewItem21,
                        listViewItem22,
                        listViewItem23,
                        listViewItem24});
            this.lvw_Help.Location = new System.Drawing.Point(0, 0);
            this.lvw_Help.Name = "lvw_Help";
            this.lvw_Help.Size = new System.Drawing.Size(168, 400);
            this.lvw_Help.TabIndex = 2;
            this.lvw_Help.TabStop = false;
            this.lvw_Help.UseCompatibleStateImageBehavior = false;
            this.lvw_Help.View = System.Windows.Forms.View.Details;
            this.lvw_Help.Visible = false;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "按键";
            this.columnHeader1.Width = 60;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "功能";
            this.columnHeader2.Width = 100;
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.gridPos);
            this.pnlData.Controls.Add(this.pnlChange);
            this.pnlData.Controls.Add(this.pnl_Line);
            this.pnlData.Controls.Add(this.pnlData_Head);
            this.pnlData.Controls.Add(this.pnlData_Footer);
            this.pnlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlData.Location = new System.Drawing.Point(0, 44);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(684, 652);
            this.pnlData.TabIndex = 3;
            // 
            // pnlData_Head
            // 
            this.pnlData_Head.Controls.Add(this.lbTip);
            this.pnlData_Head.Controls.Add(this.lblBillNo);
            this.pnlData_Head.Controls.Add(this.lbpoint);
            this.pnlData_Head.Controls.Add(this.lblSeller);
            this.pnlData_Head.Controls.Add(this.lblVIP);
            this.pnlData_Head.Controls.Add(this.txtCardNo);
            this.pnlData_Head.Controls.Add(this.txtVipName);
            this.pnlData_Head.Controls.Add(this.txtSpareFs);
            this.pnlData_Head.Controls.Add(this.txtGetQty);
            this.pnlData_Head.Controls.Add(this.txtTotalAmt);
            this.pnlData_Head.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.pnlData_Head.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlData_Head.Location = new System.Drawing.Point(0, 0);
            this.pnlData_Head.Name = "pnlData_Head";
            this.pnlData_Head.Size = new System.Drawing.Size(684, 40);
            this.pnlData_Head.TabIndex = 0;
            // 
            // lblVIP
            // 
            this.lblVIP.AutoSize = true;
            this.lblVIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVIP.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVIP.Location = new System.Drawing.Point(8, 12);
            this.lblVIP.Name = "lblVIP";
            this.lblVIP.Size = new System.Drawing.Size(60, 16);
            this.lblVIP.TabIndex = 0;
            this.lblVIP.Text = "会  员:";
            this.lblVIP.Click += new System.EventHandler(this.lblVIP_Click);
            // 
            // lblSeller
            // 
            this.lblSeller.AutoSize = true;
            this.lblSeller.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSeller.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSeller.Location = new System.Drawing.Point(300, 12);
            this.lblSeller.Name = "lblSeller";
            this.lblSeller.Size = new System.Drawing.Size(60, 16);
            this.lblSeller.TabIndex = 1;
            this.lblSeller.Text = "营业员:";
            this.lblSeller.Click += new System.EventHandler(this.lblSeller_Click);
            // 
            // lbpoint
            // 
            this.lbpoint.AutoSize = true;
            this.lbpoint.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbpoint.Location = new System.Drawing.Point(450, 12);
            this.lbpoint.Name = "lbpoint";
            this.lbpoint.Size = new System.Drawing.Size(60, 16);
            this.lbpoint.TabIndex = 2;
            this.lbpoint.Text = "积分余额(门店):";
            // 
            // lblBillNo
            // 
            this.lblBillNo.AutoSize = true;
            this.lblBillNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBillNo.Location = new System.Drawing.Point(600, 12);
            this.lblBillNo.Name = "lblBillNo";
            this.lblBillNo.Size = new System.Drawing.Size(60, 16);
            this.lblBillNo.TabIndex = 3;
            this.lblBillNo.Text = "";
            // 
            // lbTip
            // 
            this.lbTip.AutoSize = true;
            this.lbTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTip.ForeColor = System.Drawing.Color.Red;
            this.lbTip.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTip.Location = new System.Drawing.Point(620, 8);
            this.lbTip.Name = "lbTip";
            this.lbTip.Size = new System.Drawing.Size(60, 16);
            this.lbTip.TabIndex = 4;
            this.lbTip.Text = "";
            // 
            // txtCardNo
            // 
            this.txtCardNo.Location = new System.Drawing.Point(10, 40);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(20, 21);
            this.txtCardNo.TabIndex = 5;
            this.txtCardNo.TabStop = false;
            this.txtCardNo.Visible = false;
            // 
            // txtVipName
            // 
            this.txtVipName.Location = new System.Drawing.Point(30, 40);
            this.txtVipName.Name = "txtVipName";
            this.txtVipName.Size = new System.Drawing.Size(20, 21);
            this.txtVipName.TabIndex = 6;
            this.txtVipName.TabStop = false;
            this.txtVipName.Visible = false;
            // 
            // txtSpareFs
            // 
            this.txtSpareFs.Location = new System.Drawing.Point(50, 40);
            this.txtSpareFs.Name = "txtSpareFs";
            this.txtSpareFs.Size = new System.Drawing.Size(20, 21);
            this.txtSpareFs.TabIndex = 7;
            this.txtSpareFs.TabStop = false;
            this.txtSpareFs.Visible = false;
            // 
            // txtGetQty
            // 
            this.txtGetQty.Location = new System.Drawing.Point(70, 40);
            this.txtGetQty.Name = "txtGetQty";
            this.txtGetQty.Size = new System.Drawing.Size(20, 21);
            this.txtGetQty.TabIndex = 8;
            this.txtGetQty.TabStop = false;
            this.txtGetQty.Text = "1";
            this.txtGetQty.Visible = false;
            this.txtGetQty.TextChanged += new System.EventHandler(this.txtPOSType_TextChanged);
            // 
            // txtTotalAmt
            // 
            this.txtTotalAmt.Location = new System.Drawing.Point(90, 40);
            this.txtTotalAmt.Name = "txtTotalAmt";
            this.txtTotalAmt.Size = new System.Drawing.Size(20, 21);
            this.txtTotalAmt.TabIndex = 9;
            this.txtTotalAmt.TabStop = false;
            this.txtTotalAmt.Visible = false;
            // 
            // pnl_Line
            // 
            this.pnl_Line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.pnl_Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Line.Location = new System.Drawing.Point(0, 40);
            this.pnl_Line.Name = "pnl_Line";
            this.pnl_Line.Size = new System.Drawing.Size(684, 2);
            this.pnl_Line.TabIndex = 1;
            // 
            // gridPos
            // 
            this.gridPos.AllowUserToAddRows = false;
            this.gridPos.AllowUserToDeleteRows = false;
            this.gridPos.AllowUserToResizeRows = false;
            this.gridPos.BackgroundColor = System.Drawing.Color.White;
            this.gridPos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridPos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.mEntryNO,
                        this.mFNumber,
                        this.mFCode,
                        this.mFName,
                        this.ggxh,
                        this.mUnitName,
                        this.mFQty,
                        this.mFPrice,
                        this.mFActualPrice,
                        this.mFDiscount,
                        this.mFActualAmount,
                        this.mFCode1,
                        this.mFAmount,
                        this.mFDisAmount,
                        this.mFReduceAmount,
                        this.mFDiscount2,
                        this.mFPromType,
                        this.sourceRowId,
                        this.rowId,
                        this.code});
            this.gridPos.DataSource = this.binDetail;
            this.gridPos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPos.Location = new System.Drawing.Point(0, 42);
            this.gridPos.MultiSelect = false;
            this.gridPos.Name = "gridPos";
            this.gridPos.ReadOnly = true;
            this.gridPos.RowHeadersVisible = false;
            this.gridPos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPos.Size = new System.Drawing.Size(684, 404);
            this.gridPos.TabIndex = 2;
            this.gridPos.TabStop = false;
            // 
            // mEntryNO
            // 
            this.mEntryNO.DataPropertyName = "mEntryNO";
            this.mEntryNO.HeaderText = "序号";
            this.mEntryNO.Name = "mEntryNO";
            this.mEntryNO.ReadOnly = true;
            this.mEntryNO.Width = 50;
            // 
            // mFNumber
            // 
            this.mFNumber.DataPropertyName = "mFNumber";
            this.mFNumber.HeaderText = "编码";
            this.mFNumber.Name = "mFNumber";
            this.mFNumber.ReadOnly = true;
            this.mFNumber.Width = 90;
            // 
            // mFCode
            // 
            this.mFCode.DataPropertyName = "mFCode";
            this.mFCode.HeaderText = "条码";
            this.mFCode.Name = "mFCode";
            this.mFCode.ReadOnly = true;
            this.mFCode.Width = 120;
            this.mFCode.Visible = false;
            // 
            // mFName
            // 
            this.mFName.DataPropertyName = "mFName";
            this.mFName.HeaderText = "品名";
            this.mFName.Name = "mFName";
            this.mFName.ReadOnly = true;
            this.mFName.Width = 200;
            // 
            // ggxh
            // 
            this.ggxh.DataPropertyName = "ggxh";
            this.ggxh.HeaderText = "规格";
            this.ggxh.Name = "ggxh";
            this.ggxh.ReadOnly = true;
            this.ggxh.Width = 70;
            this.ggxh.Visible = false;
            // 
            // mUnitName
            // 
            this.mUnitName.DataPropertyName = "mUnitName";
            this.mUnitName.HeaderText = "单位";
            this.mUnitName.Name = "mUnitName";
            this.mUnitName.ReadOnly = true;
            this.mUnitName.Width = 50;
            this.mUnitName.Visible = false;
            // 
            // mFQty
            // 
            this.mFQty.DataPropertyName = "mFQty";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "0.###";
            this.mFQty.DefaultCellStyle = dataGridViewCellStyle1;
            this.mFQty.HeaderText = "数量";
            this.mFQty.Name = "mFQty";
            this.mFQty.ReadOnly = true;
            this.mFQty.Width = 70;
            // 
            // mFPrice
            // 
            this.mFPrice.DataPropertyName = "mFPrice";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "0.00";
            this.mFPrice.DefaultCellStyle = dataGridViewCellStyle2;
            this.mFPrice.HeaderText = "单价";
            this.mFPrice.Name = "mFPrice";
            this.mFPrice.ReadOnly = true;
            this.mFPrice.Width = 80;
            // 
            // mFActualPrice
            // 
            this.mFActualPrice.DataPropertyName = "mFActualPrice";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "0.00";
            this.mFActualPrice.DefaultCellStyle = dataGridViewCellStyle3;
            this.mFActualPrice.HeaderText = "实价";
            this.mFActualPrice.Name = "mFActualPrice";
            this.mFActualPrice.ReadOnly = true;
            this.mFActualPrice.Width = 80;
            // 
            // mFDiscount
            // 
            this.mFDiscount.DataPropertyName = "mFDiscount";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.###";
            this.mFDiscount.DefaultCellStyle = dataGridViewCellStyle4;
            this.mFDiscount.HeaderText = "折扣";
            this.mFDiscount.Name = "mFDiscount";
            this.mFDiscount.ReadOnly = true;
            this.mFDiscount.Width = 60;
            this.mFDiscount.Visible = false;
            // 
            // mFActualAmount
            // 
            this.mFActualAmount.DataPropertyName = "mFActualAmount";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.00";
            this.mFActualAmount.DefaultCellStyle = dataGridViewCellStyle5;
            this.mFActualAmount.HeaderText = "金额";
            this.mFActualAmount.Name = "mFActualAmount";
            this.mFActualAmount.ReadOnly = true;
            this.mFActualAmount.Width = 90;
            // 
            // mFCode1
            // 
            this.mFCode1.DataPropertyName = "mFCode";
            this.mFCode1.HeaderText = "条码";
            this.mFCode1.Name = "mFCode1";
            this.mFCode1.ReadOnly = true;
            this.mFCode1.Width = 120;
            this.mFCode1.Visible = false;
            // 
            // mFAmount
            // 
            this.mFAmount.DataPropertyName = "mFAmount";
            this.mFAmount.HeaderText = "原金额";
            this.mFAmount.Name = "mFAmount";
            this.mFAmount.ReadOnly = true;
            this.mFAmount.Width = 80;
            this.mFAmount.Visible = false;
            // 
            // mFDisAmount
            // 
            this.mFDisAmount.DataPropertyName = "mFDisAmount";
            this.mFDisAmount.HeaderText = "折扣额";
            this.mFDisAmount.Name = "mFDisAmount";
            this.mFDisAmount.ReadOnly = true;
            this.mFDisAmount.Width = 80;
            this.mFDisAmount.Visible = false;
            // 
            // mFReduceAmount
            // 
            this.mFReduceAmount.DataPropertyName = "mFReduceAmount";
            this.mFReduceAmount.HeaderText = "优惠额";
            this.mFReduceAmount.Name = "mFReduceAmount";
            this.mFReduceAmount.ReadOnly = true;
            this.mFReduceAmount.Width = 80;
            this.mFReduceAmount.Visible = false;
            // 
            // mFDiscount2
            // 
            this.mFDiscount2.DataPropertyName = "mFDiscount2";
            this.mFDiscount2.HeaderText = "可打折";
            this.mFDiscount2.Name = "mFDiscount2";
            this.mFDiscount2.ReadOnly = true;
            this.mFDiscount2.Width = 60;
            this.mFDiscount2.Visible = false;
            // 
            // mFPromType
            // 
            this.mFPromType.DataPropertyName = "mFPromType";
            this.mFPromType.HeaderText = "促销类型";
            this.mFPromType.Name = "mFPromType";
            this.mFPromType.ReadOnly = true;
            this.mFPromType.Width = 60;
            this.mFPromType.Visible = false;
            // 
            // sourceRowId
            // 
            this.sourceRowId.DataPropertyName = "sourceRowId";
            this.sourceRowId.HeaderText = "来源行";
            this.sourceRowId.Name = "sourceRowId";
            this.sourceRowId.ReadOnly = true;
            this.sourceRowId.Width = 60;
            this.sourceRowId.Visible = false;
            // 
            // rowId
            // 
            this.rowId.DataPropertyName = "rowId";
            this.rowId.HeaderText = "行号";
            this.rowId.Name = "rowId";
            this.rowId.ReadOnly = true;
            this.rowId.Width = 60;
            this.rowId.Visible = false;
            // 
            // code
            // 
            this.code.DataPropertyName = "code";
            this.code.HeaderText = "code";
            this.code.Name = "code";
            this.code.ReadOnly = true;
            this.code.Width = 60;
            this.code.Visible = false;
            // 
            // pnlChange
            // 
            this.pnlChange.Controls.Add(this.pnlChange1);
            this.pnlChange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pnlChange.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlChange.Location = new System.Drawing.Point(0, 446);
            this.pnlChange.Name = "pnlChange";
            this.pnlChange.Size = new System.Drawing.Size(684, 56);
            this.pnlChange.TabIndex = 3;
            this.pnlChange.Visible = false;
            // 
            // pnlChange1
            // 
            this.pnlChange1.Controls.Add(this.lblChange);
            this.pnlChange1.Controls.Add(this.txtBillNo);
            this.pnlChange1.Controls.Add(this.lblLast);
            this.pnlChange1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChange1.Location = new System.Drawing.Point(0, 0);
            this.pnlChange1.Name = "pnlChange1";
            this.pnlChange1.Size = new System.Drawing.Size(684, 56);
            this.pnlChange1.TabIndex = 0;
            // 
            // lblLast
            // 
            this.lblLast.AutoSize = true;
            this.lblLast.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLast.Location = new System.Drawing.Point(8, 18);
            this.lblLast.Name = "lblLast";
            this.lblLast.Size = new System.Drawing.Size(60, 16);
            this.lblLast.TabIndex = 0;
            this.lblLast.Text = "上一单:";
            // 
            // txtBillNo
            // 
            this.txtBillNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtBillNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBillNo.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBillNo.Location = new System.Drawing.Point(80, 17);
            this.txtBillNo.Name = "txtBillNo";
            this.txtBillNo.ReadOnly = true;
            this.txtBillNo.Size = new System.Drawing.Size(230, 22);
            this.txtBillNo.TabIndex = 1;
            this.txtBillNo.TabStop = false;
            // 
            // lblChange
            // 
            this.lblChange.AutoSize = true;
            this.lblChange.ForeColor = System.Drawing.Color.Red;
            this.lblChange.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChange.Location = new System.Drawing.Point(320, 14);
            this.lblChange.Name = "lblChange";
            this.lblChange.Size = new System.Drawing.Size(60, 16);
            this.lblChange.TabIndex = 2;
            this.lblChange.Text = "支付:    找零:";
            // 
            // pnlData_Footer
            // 
            this.pnlData_Footer.Controls.Add(this.lbl_Title_Qty);
            this.pnlData_Footer.Controls.Add(this.lbQty);
            this.pnlData_Footer.Controls.Add(this.lbl_Title_Amount);
            this.pnlData_Footer.Controls.Add(this.lblAmount);
            this.pnlData_Footer.Controls.Add(this.lbl_Title_RealAmt);
            this.pnlData_Footer.Controls.Add(this.lbMoney);
            this.pnlData_Footer.Controls.Add(this.pnlData_FooterS);
            this.pnlData_Footer.Controls.Add(this.pnlData_FooterL);
            this.pnlData_Footer.Controls.Add(this.pnlData_FooterQty);
            this.pnlData_Footer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.pnlData_Footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlData_Footer.Location = new System.Drawing.Point(0, 502);
            this.pnlData_Footer.Name = "pnlData_Footer";
            this.pnlData_Footer.Size = new System.Drawing.Size(684, 150);
            this.pnlData_Footer.TabIndex = 4;
            // 
            // pnlData_FooterQty
            // 
            this.pnlData_FooterQty.Controls.Add(this.pnlData_FooterQty2);
            this.pnlData_FooterQty.Controls.Add(this.pnlData_FooterQty1);
            this.pnlData_FooterQty.Controls.Add(this.pnl_LineQty);
            this.pnlData_FooterQty.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlData_FooterQty.Location = new System.Drawing.Point(0, 104);
            this.pnlData_FooterQty.Name = "pnlData_FooterQty";
            this.pnlData_FooterQty.Size = new System.Drawing.Size(684, 46);
            this.pnlData_FooterQty.TabIndex = 0;
            // 
            // pnlData_FooterQty1
            // 
            this.pnlData_FooterQty1.Controls.Add(this.lbPC);
            this.pnlData_FooterQty1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlData_FooterQty1.Location = new System.Drawing.Point(0, 0);
            this.pnlData_FooterQty1.Name = "pnlData_FooterQty1";
            this.pnlData_FooterQty1.Size = new System.Drawing.Size(120, 44);
            this.pnlData_FooterQty1.TabIndex = 0;
            // 
            // lbPC
            // 
            this.lbPC.AutoSize = true;
            this.lbPC.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPC.Location = new System.Drawing.Point(8, 12);
            this.lbPC.Name = "lbPC";
            this.lbPC.Size = new System.Drawing.Size(60, 16);
            this.lbPC.TabIndex = 0;
            this.lbPC.Text = "重量(kg):";
            // 
            // pnlData_FooterQty2
            // 
            this.pnlData_FooterQty2.Controls.Add(this.lblScaleQty);
            this.pnlData_FooterQty2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlData_FooterQty2.Location = new System.Drawing.Point(120, 0);
            this.pnlData_FooterQty2.Name = "pnlData_FooterQty2";
            this.pnlData_FooterQty2.Size = new System.Drawing.Size(564, 44);
            this.pnlData_FooterQty2.TabIndex = 1;
            // 
            // lblScaleQty
            // 
            this.lblScaleQty.AutoSize = true;
            this.lblScaleQty.ForeColor = System.Drawing.Color.Blue;
            this.lblScaleQty.Font = new System.Drawing.Font("宋体", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblScaleQty.Location = new System.Drawing.Point(4, 4);
            this.lblScaleQty.Name = "lblScaleQty";
            this.lblScaleQty.Size = new System.Drawing.Size(60, 16);
            this.lblScaleQty.TabIndex = 0;
            this.lblScaleQty.Text = "";
            // 
            // pnl_LineQty
            // 
            this.pnl_LineQty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.pnl_LineQty.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_LineQty.Location = new System.Drawing.Point(0, 44);
            this.pnl_LineQty.Name = "pnl_LineQty";
            this.pnl_LineQty.Size = new System.Drawing.Size(684, 2);
            this.pnl_LineQty.TabIndex = 2;
            // 
            // lbl_Title_Qty
            // 
            this.lbl_Title_Qty.AutoSize = true;
            this.lbl_Title_Qty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Title_Qty.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Title_Qty.Location = new System.Drawing.Point(184, 2);
            this.lbl_Title_Qty.Name = "lbl_Title_Qty";
            this.lbl_Title_Qty.Size = new System.Drawing.Size(60, 16);
            this.lbl_Title_Qty.TabIndex = 1;
            this.lbl_Title_Qty.Text = "数量";
            // 
            // lbQty
            // 
            this.lbQty.AutoSize = true;
            this.lbQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbQty.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbQty.Location = new System.Drawing.Point(184, 18);
            this.lbQty.Name = "lbQty";
            this.lbQty.Size = new System.Drawing.Size(60, 16);
            this.lbQty.TabIndex = 2;
            this.lbQty.Text = "0件";
            // 
            // lbl_Title_Amount
            // 
            this.lbl_Title_Amount.AutoSize = true;
            this.lbl_Title_Amount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Title_Amount.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Title_Amount.Location = new System.Drawing.Point(334, 2);
            this.lbl_Title_Amount.Name = "lbl_Title_Amount";
            this.lbl_Title_Amount.Size = new System.Drawing.Size(60, 16);
            this.lbl_Title_Amount.TabIndex = 3;
            this.lbl_Title_Amount.Text = "合计";
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAmount.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAmount.Location = new System.Drawing.Point(334, 18);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(60, 16);
            this.lblAmount.TabIndex = 4;
            this.lblAmount.Text = "0.00";
            // 
            // lbl_Title_RealAmt
            // 
            this.lbl_Title_RealAmt.AutoSize = true;
            this.lbl_Title_RealAmt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Title_RealAmt.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Title_RealAmt.Location = new System.Drawing.Point(514, 2);
            this.lbl_Title_RealAmt.Name = "lbl_Title_RealAmt";
            this.lbl_Title_RealAmt.Size = new System.Drawing.Size(60, 16);
            this.lbl_Title_RealAmt.TabIndex = 5;
            this.lbl_Title_RealAmt.Text = "应付金额";
            // 
            // lbMoney
            // 
            this.lbMoney.AutoSize = true;
            this.lbMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMoney.ForeColor = System.Drawing.Color.Red;
            this.lbMoney.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMoney.Location = new System.Drawing.Point(514, 18);
            this.lbMoney.Name = "lbMoney";
            this.lbMoney.Size = new System.Drawing.Size(60, 16);
            this.lbMoney.TabIndex = 6;
            this.lbMoney.Text = "0.00";
            // 
            // pnlData_FooterS
            // 
            this.pnlData_FooterS.Controls.Add(this.lbl_input1);
            this.pnlData_FooterS.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlData_FooterS.Location = new System.Drawing.Point(0, 66);
            this.pnlData_FooterS.Name = "pnlData_FooterS";
            this.pnlData_FooterS.Size = new System.Drawing.Size(684, 38);
            this.pnlData_FooterS.TabIndex = 7;
            this.pnlData_FooterS.Visible = false;
            // 
            // lbl_input1
            // 
            this.lbl_input1.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_input1.Location = new System.Drawing.Point(0, 8);
            this.lbl_input1.Name = "lbl_input1";
            this.lbl_input1.Size = new System.Drawing.Size(64, 24);
            this.lbl_input1.TabIndex = 0;
            this.lbl_input1.Text = "输入:";
            // 
            // pnlData_FooterL
            // 
            this.pnlData_FooterL.Controls.Add(this.label1);
            this.pnlData_FooterL.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlData_FooterL.Location = new System.Drawing.Point(0, 28);
            this.pnlData_FooterL.Name = "pnlData_FooterL";
            this.pnlData_FooterL.Size = new System.Drawing.Size(684, 38);
            this.pnlData_FooterL.TabIndex = 8;
            this.pnlData_FooterL.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(4, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "F1帮助 F2整单退货 F3单品退货 F4赠送 F5查询 F6取消 F7会员 F8钱箱 F10数据交换 F11挂单 F12取单";
            // 
            // binMaster
            // 
            // 
            // binDetail
            // 
            this.binDetail.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.binDetail_ListChanged);
            // 
            // binRsPos
            // 
            // 
            // binGoodsList
            // 
            // 
            // tmrStatus
            // 
            this.tmrStatus.Interval = 1000;
            this.tmrStatus.Tick += new System.EventHandler(this.tmrStatus_Tick);
            // 
            // tmr_runDataEx
            // 
            this.tmr_runDataEx.Interval = 60000;
            // 
            // port
            // 
            this.port.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.port_DataReceived);
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.其它功能ToolStripMenuItem,
                        this.tsSyn,
                        this.退出系统ToolStripMenuItem,
                        this.tsExit});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(153, 92);
            // 
            // 其它功能ToolStripMenuItem
            // 
            this.其它功能ToolStripMenuItem.Name = "其它功能ToolStripMenuItem";
            this.其它功能ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.其它功能ToolStripMenuItem.Text = "其它功能";
            this.其它功能ToolStripMenuItem.Click += new System.EventHandler(this.btnOther_Click);
            // 
            // tsSyn
            // 
            this.tsSyn.Name = "tsSyn";
            this.tsSyn.Size = new System.Drawing.Size(152, 22);
            this.tsSyn.Text = "数据更新";
            this.tsSyn.Click += new System.EventHandler(this.button1_Click);
            // 
            // 退出系统ToolStripMenuItem
            // 
            this.退出系统ToolStripMenuItem.Name = "退出系统ToolStripMenuItem";
            this.退出系统ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.退出系统ToolStripMenuItem.Text = "退出系统";
            this.退出系统ToolStripMenuItem.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // tsExit
            // 
            this.tsExit.Name = "tsExit";
            this.tsExit.Size = new System.Drawing.Size(152, 22);
            this.tsExit.Text = "关闭";
            this.tsExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmMainWin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ContextMenuStrip = this.cmsMenu;
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.pnlGoods);
            this.Controls.Add(this.pnlCommand);
            this.Controls.Add(this.pnlHead);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "frmMainWin";
            this.Text = "集团商业连锁前台系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMainWin_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMainWin_FormClosed);
            this.Load += new System.EventHandler(this.frmMainWin_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMainWin_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.pnlHead.ResumeLayout(false);
            this.pnlHead.PerformLayout();
            this.pnlCommand.ResumeLayout(false);
            this.pnlCommand.PerformLayout();
            this.pnlGoods.ResumeLayout(false);
            this.pnlGoods_Scan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_GoodsList)).EndInit();
            this.pnlGoods_Scan_Keyb.ResumeLayout(false);
            this.pnlGoods_Scan_Keyb.PerformLayout();
            this.pnlGoods_List.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            this.pnlData_Head.ResumeLayout(false);
            this.pnlData_Head.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPos)).EndInit();
            this.pnlChange.ResumeLayout(false);
            this.pnlChange1.ResumeLayout(false);
            this.pnlChange1.PerformLayout();
            this.pnlData_Footer.ResumeLayout(false);
            this.pnlData_Footer.PerformLayout();
            this.pnlData_FooterQty.ResumeLayout(false);
            this.pnlData_FooterQty1.ResumeLayout(false);
            this.pnlData_FooterQty1.PerformLayout();
            this.pnlData_FooterQty2.ResumeLayout(false);
            this.pnlData_FooterQty2.PerformLayout();
            this.pnlData_FooterS.ResumeLayout(false);
            this.pnlData_FooterL.ResumeLayout(false);
            this.pnlData_FooterL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binRsPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binGoodsList)).EndInit();
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
