/*
 * Loads point-of-sale settings from local database tables into the static SysVar fields and
 * derives device settings from them, such as the customer display port and baud rate and the cash
 * drawer port. Later calls depend on those fields. SetLedShow does nothing until SetLedPara has
 * filled sLedPortName. GetSysPara sets iStockID to the user's store before it calls
 * SetSalesPromFlag and GetClientPosInfo. The class also exports DataGridViews to an .xls workbook
 * through NPOI, appends error text to daily log files and recolours forms for a dark style. It
 * also pulls SQL batches and user records through RmoWebService into the local database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Management;
using System.Drawing;
using Model;
using LitJson;
using TPaySDK;
using System.Net.NetworkInformation;
using System.Net.Cache;
using System.Web;
using System.Web.Services.Protocols;
using Yitter.IdGenerator;

namespace POS
{
    public class SysClass
    {
        /// <summary>
        /// 设置LED参数
        /// </summary>
        public void SetLedPara()
        {
            // Only the first row of Parameter_Pos is read, so an empty table throws here before
            // any LED field is set.
            string msql = "SELECT * FROM Parameter_Pos";
            DataTable dt = DataHelperLocal.GetDataTable(msql);
            DataRow dr = dt.Rows[0];
            // LED_Type 3 clears the port name, and SetLedShow returns at once on an empty port
            // name, so this type turns the display off.
            if (Convert.ToInt32(dr["LED_Type"].ToString()) == 3)
            {
                SysVar.sLedPortName = "";
                SysVar.sLedBaudRate = "";
                return;
            }
            // The stored port number is zero-based: 0 gives "COM1" and 2 gives "COM3".
            SysVar.sLedPortName = "COM" + (Convert.ToInt32(dr["LED_ComNeber"].ToString()) + 1).ToString();
            // Mode 0 selects 2400 baud and every other value selects 9600. The rate is kept as a
            // string and parsed by Int32.Parse in SetLedShow.
            if (Convert.ToInt32(dr["LED_ComMode"].ToString()) == 0)
            {
                SysVar.sLedBaudRate = "2400";
            }
            else
            {
                SysVar.sLedBaudRate = "9600";
            }
        }
        /// <summary>
        /// 清除银联交易记录标志
        /// </summary>
        public static void SetPayResultNull()
        {
            // Resets the stored card-payment reference, trace, card type and terminal id to empty
            // strings and mVIP_SpareJeID to 0.
            SysVar.mPOS_Refno = "";
            SysVar.mPOS_Trace = "";
            SysVar.mPOS_CardType = "";
            SysVar.mPOS_POSID = "";
            SysVar.mVIP_SpareJeID = 0;
        }
        /// <summary>
        /// 把gridview里的数据导出Excel,不限大小
        /// </summary>
        /// <param name="gridViews"></param>
        /// <param name="FileName"></param>
        public bool NPOIExportForDataGridview(Dictionary<string, DataGridView> gridViews, string FileName)
        {
            // The whole workbook is built in memory and copied to the file only at the end. Each
            // dictionary entry becomes one sheet named by its key, with headers in row 0 and grid
            // rows from row 1.
            MemoryStream ms = new MemoryStream();
            NPOI.HSSF.UserModel.HSSFWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet;
            foreach (KeyValuePair<string,DataGridView> item in gridViews)
            {
                sheet = book.CreateSheet(item.Key);
                NPOI.SS.UserModel.IRow row0 = sheet.CreateRow(0);
                foreach (DataGridViewColumn gridCol in item.Value.Columns)
                {
                    row0.CreateCell(gridCol.Index).SetCellValue(gridCol.HeaderText);
                    // NPOI column widths are in 1/256 of a character, so a 100-pixel grid column
                    // becomes 4500 units, about 17.6 characters wide.
                    sheet.SetColumnWidth(gridCol.Index, 45 * gridCol.Width);
                }
                int r = 1;
                // Every grid row is exported, including the empty new-row placeholder when the
                // grid shows one; its null cells fall into the catch below.
                foreach (DataGridViewRow gridRow in item.Value.Rows)
                {
                    NPOI.HSSF.UserModel.HSSFRow sheetRow = sheet.CreateRow(r) as NPOI.HSSF.UserModel.HSSFRow;
                    foreach (DataGridViewColumn gridCol in item.Value.Columns)
                    {
                        // Convert.ToString gives "" for null, so this branch only sees non-null
                        // dates. They are written as text via ToString, not as Excel date values.
                        if (gridCol.ValueType == typeof(DateTime) && Convert.ToString(gridRow.Cells[gridCol.Index].Value) != "")
                        {
                            sheetRow.CreateCell(gridCol.Index).SetCellValue(gridRow.Cells[gridCol.Index].Value.ToString());
                        }
                        else
                        {
                            // A null cell value throws in ToString after CreateCell has already
                            // run, so the swallowed exception leaves a blank cell.
                            try
                            {
                                sheetRow.CreateCell(gridCol.Index).SetCellValue(gridRow.Cells[gridCol.Index].Value.ToString());
                            }
                            catch { }
                        }
                    }
                    r++;
                }
            }
            
            // The stream is rewound after writing, and ToArray copies the whole buffer regardless
            // of Position before it goes to disk.
            book.Write(ms);
            ms.Flush();
            ms.Position = 0;
            book = null;
            sheet = null;
            // FileMode.Create overwrites an existing file. Nothing here catches I/O errors, so
            // they reach the caller, and true means the file was written.
            FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
            byte[] data = ms.ToArray();
            fs.Write(data, 0, data.Length);
            fs.Flush();
            fs.Close();
            data = null;
            ms = null;
            fs = null;
            return true;
        }
        /// <summary>
        /// LED显示
        /// </summary>
        /// <param name="strMoney"></param>
        /// <param name="iShowType"></param>
        public void SetLedShow(string strMoney,int iShowType)
        {
            // An empty port name, set by SetLedPara for LED_Type 3, skips the display without
            // opening any port.
            if (SysVar.sLedPortName == "")
            {
                return;
            }
            try
            {
                // A new display object is opened on every call. The stop bits are passed as the
                // enum's name "One" with 8 data bits. A bad baud string or port error is
                // swallowed, so display failures never reach the caller.
                CustomerDisplay led = new CustomerDisplay(SysVar.sLedPortName, Int32.Parse(SysVar.sLedBaudRate), StopBits.One.ToString(), 8);
                // 1 to 4 select price, received, total and change. Any other value leaves the
                // display type at the CustomerDisplay default.
                switch (iShowType)
                {
                    case 1:
                        led.DispiayType = CustomerDispiayType.Price;
                        break;
                    case 2:
                        led.DispiayType = CustomerDispiayType.Recive;
                        break;
                    case 3:
                        led.DispiayType = CustomerDispiayType.Total;
                        break;
                    case 4:
                        led.DispiayType = CustomerDispiayType.Change;
                        break;
                }
                led.DisplayData(strMoney);
            }
            catch 
            { 
            }
        }
        /// <summary>
        /// 捕获错误处理
        /// </summary>
        public static void HandlerErr(string sErr)
        {
            // An empty message writes nothing, so no log file or folder is created.
            if (sErr == "")
            {
                return;
            }
            try
            {
                // Logs go to a log folder beside the executable, which is created on first use.
                string rf_App = Application.StartupPath + "\\log\\";
                if (!System.IO.Directory.Exists(rf_App))
                {
                    System.IO.Directory.CreateDirectory(rf_App);
                }
                // Only the first 8 characters survive, so the time part and its full-width colons
                // do not matter. yyyy-MM-dd loses its dashes and the file is named yyyyMMdd.txt,
                // one per day.
                string strDate = DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Trim().Replace("/", "").Replace(":", "").Replace(" ", "").Replace("-", "");
                string strFileDate = strDate.ToString().Substring(0, 8);
                rf_App = rf_App + strFileDate + ".txt";
                // The text is written exactly as given, with no timestamp or line break added, so
                // callers must include their own separators. Any I/O failure is silently ignored.
                if (System.IO.File.Exists(rf_App))
                {
                    System.IO.StreamWriter sF = System.IO.File.AppendText(rf_App);
                    sF.Write(sErr);
                    sF.Close();
                }
                else
                {
                    System.IO.StreamWriter sF = new System.IO.StreamWriter(rf_App);
                    sF.Write(sErr);
                    sF.Close();
                }
            }
            catch { }
        }
        /// <summary>
        /// 打开限制权限柜台
        /// </summary>
        /// <returns>成功返回 true，错误返回 false</returns>
        public Boolean OpenRestrictPos(int iUserID)
        {
            // The query result is not examined and iUserID does not enter it. The method returns
            // true whenever the query completes, and a query exception propagates.
            string mstr = "select FItemID,FPCName from B_POSInfo where FItemID = 0";
            DataTable dt = DataHelperLocal.GetDataTable(mstr);
            return true;
        }
        /// <summary>
        /// 恢复更新时间记录
        /// </summary>
        /// <returns></returns>
        public int RestoreUpdateTime()
        {
            try
            {
                // In SQL Server, datetime minus an integer subtracts days, so every table's
                // timestamp moves 5000 days before now and its _I and _C counters become 0. There
                // is no WHERE clause, so all rows of B_UpdateTime change.
                string msql = @"Update B_UpdateTime Set FProductLb = getdate()-5000, FProductLb_I=0, FProductLb_C=0, FProductUnit = getdate()-5000, FProductUnit_I=0, 
                              FProductUnit_C=0, FProductK = getdate()-5000, FProductK_I=0, FProductK_C=0, FVIP_Group = getdate()-5000, FVIP_Group_I=0, 
                              FVIP_Group_C=0, FVIP_UserInfo = getdate()-5000, FVIP_UserInfo_I=0, FVIP_UserInfo_C=0, Fhandlers = getdate()-5000, 
                              Fhandlers_I=0, Fhandlers_C=0, FEmployee = getdate()-5000, FEmployee_I=0, FEmployee_C=0, Fha_Restrict = getdate()-5000, 
                              Fha_Restrict_I=0, Fha_Restrict_C=0, Fha_RestrictPos = getdate()-5000, Fha_RestrictPos_I=0, 
                              Fha_RestrictPos_C=0, FStorage = getdate()-5000, FStorage_I=0, FStorage_C=0, FPayTypeInfo = getdate()-5000, 
                              FPayTypeInfo_I=0, FPayTypeInfo_C=0, FB_ClassInfo = getdate()-5000, FB_ClassInfo_I=0,FB_ClassInfo_C=0
                        FROM dbo.B_UpdateTime ";
                // The string ExecuteSQL returns is not inspected. The result is 1 unless an
                // exception escapes, which gives 0.
                DataHelperLocal.ExecuteSQL(msql);
                return 1;
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// 读取系统参数
        /// </summary>
        /// <returns></returns>
        public void GetSysPara()
        {
            #region
            // Each query below reads only row 0, so an empty B_UpdateTime, Parameter or
            // Parameter_Pos throws out of GetSysPara partway through, leaving earlier fields set
            // and later ones stale.
            string msql = "SELECT FIdentify FROM B_UpdateTime";
            DataTable dt = DataHelperLocal.GetDataTable(msql);
            DataRow dr = dt.Rows[0];
            SysVar.sFIdentify = CommFunc.ConvertDBNullToString(dr["FIdentify"]);
            #endregion

            msql = "SELECT BalanceInfo,BalanceMode,FScaleConvert,mFMallBillID,mFSignInPosDate FROM Parameter";
            DataTable dt1 = DataHelperLocal.GetDataTable(msql);
            DataRow dr1 = dt1.Rows[0];
            SysVar.iBalanceMode = CommFunc.ConvertDBNullToInt32(dr1["BalanceMode"].ToString());
            SysVar.iBalanceInfo = CommFunc.ConvertDBNullToString(dr1["BalanceInfo"]);
            // Only a value of 1 changes iScaleConvert, to 2. Any other value keeps whatever
            // iScaleConvert already held.
            if (CommFunc.ConvertDBNullToInt32(dr1["FScaleConvert"]) == 1)
            {
                SysVar.iScaleConvert = 2;
            }

            SysVar.iStockID = 0;
            msql = "SELECT * FROM Parameter_Pos";
            DataTable dt2 = DataHelperLocal.GetDataTable(msql);
            DataRow dr2 = dt2.Rows[0];
            // The logged-in user's store overrides the stored default. When they differ, the local
            // default is rewritten so the next read matches, and iStockID then drives the Storage,
            // promotion and remote-command queries.
            SysVar.iStockID = CommFunc.ConvertDBNullToInt32(dr2["DefaultStBm"]);
            if (SysVar.iStockID != SysVar.userStoreId)
            {
                // The UPDATE has no WHERE clause, so every Parameter_Pos row gets the user's
                // store.
                string sql = string.Format("Update Parameter_Pos Set DefaultStBm = {0}", SysVar.userStoreId);
                DataHelperLocal.ExecuteSQL(sql);
            }
            SysVar.iStockID = SysVar.userStoreId;
            SysVar.iPrDecimal = CommFunc.ConvertDBNullToInt32(dr2["mFPrDecimal"]);
            SysVar.iCashBoxID = CommFunc.ConvertDBNullToInt32(dr2["MoneyBoxOut"]);

            SysVar.iPrinPaperSpec = CommFunc.ConvertDBNullToInt32(dr2["PrinPaperSpec"]);
            SysVar.iPrinMode = CommFunc.ConvertDBNullToInt32(dr2["PrinMode"]);
            SysVar.iCustShowSpec = CommFunc.ConvertDBNullToInt32(dr2["CustShowSpec"]);
            SysVar.sPosNumber = CommFunc.ConvertDBNullToString(dr2["mFPosNumber"]);
            // Unlike the ConvertDBNull helpers, Convert.ToBoolean throws on a NULL column. The
            // same holds for mFRebateCvtFlag and mFUPOS_Type's baud-rate column below.
            SysVar.bMergedRowFlag = Convert.ToBoolean(dr2["mFMergedRowFlag"]);
            SysVar.bGetCouponID = CommFunc.ConvertDBNullToInt32(dr2["mFiled_05"]);
            // This default is always replaced by the port mapping at the end of the method, and
            // only stays if something in between throws.
            SysVar.sCashBoxPort = "LPT1";
            SysVar.mFScaleSpPrice = CommFunc.ConvertDBNullToInt32(dr2["mFScaleSpPrice"]);
            SysVar.bRebateCvtFlag = Convert.ToBoolean(dr2["mFRebateCvtFlag"]);
            SysVar.iCodeBarVerify = CommFunc.ConvertDBNullToInt32(dr2["mFCodeBarVerify"]);

            SysVar.iDcPointQty = CommFunc.ConvertDBNullToInt32(dr2["mFDcPointQty"]);
            SysVar.mVIP_LinkType = CommFunc.ConvertDBNullToInt32(dr2["mFMemberRmoFlag"]);
            SysVar.mVIP_LocaType = CommFunc.ConvertDBNullToInt32(dr2["mVIP_LocaType"]);
            SysVar.iDepositFlag = CommFunc.ConvertDBNullToBool(dr2["mFiled_03"]);
            SysVar.mFScaleVipPrice = CommFunc.ConvertDBNullToInt32(dr2["mFScaleVipPrice"]);
            SysVar.iSaveLogFlag = CommFunc.ConvertDBNullToBool(dr2["mFiled_04"]);
            SysVar.bLookNameFlag = CommFunc.ConvertDBNullToBool(dr2["mFLookName"]);
            SysVar.sWebServiceUrl = CommFunc.ConvertDBNullToString(dr2["FWebServiceUrl"]);
            SysVar.iSelEmpType = CommFunc.ConvertDBNullToInt32(dr2["FSelEmpType"]);
            SysVar.iCardReaderID = CommFunc.ConvertDBNullToInt32(dr2["mFCardReaderID"]);
            SysVar.iGetVipPhone = CommFunc.ConvertDBNullToInt32(dr2["mFGetVipPhone"]);
            SysVar.iFReduceType = CommFunc.ConvertDBNullToInt32(dr2["mFReduceType"]);
            SysVar.iFIntegralFlag = CommFunc.ConvertDBNullToInt32(dr2["mFIntegralFlag"]);
            SysVar.iFMallBillFlag = CommFunc.ConvertDBNullToBool(dr2["mFMallBillFlag"]);
            SysVar.iFSelLgType = CommFunc.ConvertDBNullToInt32(dr2["mFSelLgType"]);
            SysVar.iFSelPayType = CommFunc.ConvertDBNullToInt32(dr2["mFSelPayType"]);
            SysVar.iFMallPrinFlag = CommFunc.ConvertDBNullToBool(dr2["mFMallPrinFlag"]);
            SysVar.iFBillPrintPcs = CommFunc.ConvertDBNullToInt32(dr2["mFBillPrintPcs"]);
            SysVar.bUpUserLogFlag = CommFunc.ConvertDBNullToBool(dr2["Promo_AgioBZ"]);
            SysVar.bGoodsImgFlag = CommFunc.ConvertDBNullToBool(dr2["PAgio_AgioBZ"]);
            SysVar.iFSendPayAmt = CommFunc.ConvertDBNullToInt32(dr2["mFSendPayAmt"]);
            SysVar.bGetLargessKey = CommFunc.ConvertDBNullToBool(dr2["mFGetLargessKey"]);
            SysVar.sSysStyle = CommFunc.ConvertDBNullToInt32(dr2["mFSysStyle"]);
            SysVar.mUpdataType = CommFunc.ConvertDBNullToInt32(dr2["mFUpdataType"]);
            SysVar.mUpdataQty = CommFunc.ConvertDBNullToInt32(dr2["mFUpdataQty"]);
            SysVar.mFRefundPosFlag = CommFunc.ConvertDBNullToBool(dr2["mFRefundPosFlag"]);
            SysVar.iDcPointQtyUn = CommFunc.ConvertDBNullToInt32(dr2["mFDcPointQtyUn"]);

            // Card terminal type, number, COM port, baud rate and timeout are copied as stored;
            // the baud rate goes through Convert.ToUInt32.
            SysVar.POSTypeID = CommFunc.ConvertDBNullToInt32(dr2["mFUPOS_Type"]);
            SysVar.POSID = CommFunc.ConvertDBNullToString(dr2["mFUPOSNumber"]);
            SysVar.IPComPort = CommFunc.ConvertDBNullToInt32(dr2["mFUPOSComPort"]);
            SysVar.IPComBaudRate = Convert.ToUInt32(dr2["mFUPOSComBaudRate"]);
            SysVar.IPComTimeOut = CommFunc.ConvertDBNullToInt32(dr2["mFUPOSComTimeOut"]);

            // Payment channel settings are copied as strings. A NULL column becomes the helper's
            // string result rather than throwing.
            SysVar.mbPay_type = CommFunc.ConvertDBNullToInt32(dr2["mFPay_type"]);
            SysVar.mbPay_storeid = CommFunc.ConvertDBNullToString(dr2["mFPay_storeid"]);
            SysVar.mbPay_appid = CommFunc.ConvertDBNullToString(dr2["mFPay_appid"]);
            SysVar.mbPay_appkey = CommFunc.ConvertDBNullToString(dr2["mFPay_appkey"]);
            SysVar.mbPay_shopid = CommFunc.ConvertDBNullToString(dr2["mFPay_shopid"]);
            SysVar.mbPay_endor_sn = CommFunc.ConvertDBNullToString(dr2["mFPay_endor_sn"]);
            SysVar.mbPay_vendor_key = CommFunc.ConvertDBNullToString(dr2["mFPay_vendor_key"]);
            SysVar.mbPay_activate_code = CommFunc.ConvertDBNullToString(dr2["mFPay_activate_code"]);
            // 嗨码WebAPI地址
            if (SysVar.mbPay_type == 7) 
                SysVar.mbPay_WebAPI_Http = "https://api.hemayun.com";

            SysVar.mFPay_XJL_Code = CommFunc.ConvertDBNullToString(dr2["mFPay_XJL_Code"]);
            SysVar.mFPay_XJL_Key = CommFunc.ConvertDBNullToString(dr2["mFPay_XJL_Key"]);


            SysVar.merchantCode = CommFunc.ConvertDBNullToString(dr2["mMerchantCode"]);
            SysVar.terminalId = CommFunc.ConvertDBNullToString(dr2["mTerminalId"]);  //微生活終端号
            SysVar.PAStoreId = CommFunc.ConvertDBNullToString(dr2["mPAStoreId"]); //微生活門店号

            SysVar.iVipPrice_Base = CommFunc.ConvertDBNullToInt32(dr2["mFVipPrice_Base"]);
            SysVar.iVipPrice_Prom = CommFunc.ConvertDBNullToInt32(dr2["mFVipPrice_Prom"]);
            SysVar.iVipPrice_TDis = CommFunc.ConvertDBNullToInt32(dr2["mFVipPrice_TDis"]);
            // iStockID is the user's store at this point. If no Storage row matches, iCompID keeps
            // its previous value.
            msql = string.Format("SELECT * FROM Storage where stid = {0}", SysVar.iStockID);
            DataTable dt3 = DataHelperLocal.GetDataTable(msql);
            if (dt3.Rows.Count > 0)
            {
                DataRow dr3 = dt3.Rows[0];
                SysVar.iCompID = CommFunc.ConvertDBNullToInt32(dr3["FCompID"]);
            }
            // These run after iStockID is set, because SetSalesPromFlag filters promotions by it.
            // GetClientPosInfo shows its own message boxes instead of throwing.
            SetSalesPromFlag();
            GetClientPosInfo();
            // The form is created only to call GetSignInPos and is not shown here.
            frmSetBankCardPF frmPF = new frmSetBankCardPF("1", "900", 0);
            frmPF.GetSignInPos();
            // A NULL mFVerification leaves the previously held sVerification unchanged.
            if (dr2["mFVerification"] == DBNull.Value)
            { }
            else
            {
                SysVar.sVerification = CommFunc.ConvertDBNullToString(dr2["mFVerification"]);
            }
            // Values 1 to 3 map to LPT1 to LPT3. Anything else is offset by 3: 4 gives COM1, 5
            // gives COM2, and 0 gives "COM-3".
            if (SysVar.iCashBoxID < 4 && SysVar.iCashBoxID > 0)
            {
                SysVar.sCashBoxPort = "LPT" + SysVar.iCashBoxID.ToString().Trim();
            }
            else
            {
                SysVar.sCashBoxPort = "COM" + (SysVar.iCashBoxID - 3).ToString().Trim();
            }
        }
        /// <summary>
        /// 递归赋予控件属性(背景色)
        /// </summary>
        public static void SetFormColorType(Control thisfrom)
        {
            // Only style 3 recolours anything. The walk is depth-first, so each child's own
            // children are recoloured before the child itself.
            if (!(SysVar.sSysStyle == 3))
                return;
            thisfrom.BackColor = Color.Black;
            foreach (Control ctl in thisfrom.Controls)
            {
                SetFormColorType(ctl);
                try
                {
                    // Grids get a black body with white text and dark-blue selection. Their column
                    // headers all share the single style object created below.
                    if(ctl is DataGridView)//dataGridview设置
                    {
                        ((DataGridView)ctl).RowsDefaultCellStyle.SelectionBackColor = Color.DarkBlue;//设置单元格选中的背景颜色
                        ((DataGridView)ctl).RowsDefaultCellStyle.SelectionForeColor = Color.White;//设置单元格选中后的文本颜色
                        ((DataGridView)ctl).RowsDefaultCellStyle.BackColor = Color.Black;//设置行背景
                        ((DataGridView)ctl).RowsDefaultCellStyle.ForeColor = Color.White;//设置行文本颜色
                        ((DataGridView)ctl).BackgroundColor = Color.Black;//dataGridView未填充行区域的背景颜色
                        //头
                        ((DataGridView)ctl).ColumnHeadersDefaultCellStyle.BackColor = Color.Black;//设置列头背景
                        //datagridview每一列的文本设为白色
                        DataGridViewCellStyle dataCell = new DataGridViewCellStyle();
                        dataCell.ForeColor = Color.White;
                        foreach (DataGridViewColumn col in ((DataGridView)ctl).Columns)
                        {
                            col.HeaderCell.Style = dataCell;
                        }                        
                    }
                    else
                    {
                        // Clearing BackgroundImage lets the black colour show. Any control that
                        // rejects a property is skipped by the empty catch, and the recursion into
                        // its children has already happened.
                        ctl.BackColor = Color.Black;
                        ctl.BackgroundImage = null;
                    }
                    ctl.ForeColor = Color.White;                        
                }
                catch { }
            }
        }
        /// <summary>
        /// 验证机台号
        /// </summary>
        /// <returns>成功返回 true，错误返回 false</returns>
        public bool CheckClientPosInfo()
        {
            // The machine is identified by disk serial number, or by CPU id when the serial is
            // empty. The result is true only when both the local B_POSInfo and the server's copy
            // hold a row for this identifier, and iClientPosID is then set from the server row.
            bool bl = false;
            try
            {
                GetHardwareInfo hardInfo = new GetHardwareInfo();
                string strHardDisk = hardInfo.GetDiskSerialNumber();
                if (strHardDisk == "")
                    strHardDisk = hardInfo.GetCpuID();
                // The identifier is compared against FPC_IP, and quotes are doubled so it stays
                // inside the SQL string literal.
                string mstr = string.Format(@"Declare @mFPosNumber varchar(100) Select @mFPosNumber = mFPosNumber from Parameter_Pos
                select FItemID,FPCName from B_POSInfo where FPosNumber = @mFPosNumber and FPC_IP = '{0}'", (strHardDisk ?? "").Replace("'", "''"));
                DataTable dt = DataHelperLocal.GetDataTable(mstr);
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    mstr = "Select FItemID From B_POSInfo where FPC_IP = '{0}' and FItemID  = {1}";
                    mstr = string.Format(mstr, (strHardDisk ?? "").Replace("'", "''"), CommFunc.ConvertDBNullToInt32(dr["FItemID"]));
                    // A null result from the web service leaves the result false without an
                    // exception.
                    DataTable dt1 = RmoWebService.GetPosDataTableBySql(mstr);
                    if (dt1 != null)
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            DataRow dr1 = dt1.Rows[0];
                            SysVar.iClientPosID = CommFunc.ConvertDBNullToInt32(dr1["FItemID"]);
                            bl = true;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Any exception shows a message box and the method still returns false.
                MessageBox.Show("验证机台号出错,提示信息：" + ee.Message);
            }
            return bl;
        }
        /// <summary>
        /// 获取柜台ID
        /// </summary>
        public void GetClientPosInfo()
        {
            try
            {
                // In the query below, "--" comments out the WHERE clause inside the SQL text, so
                // the hardware identifier has no effect and the first B_POSInfo row's FItemID is
                // taken.
                GetHardwareInfo hardInfo = new GetHardwareInfo();
                string strHardDisk = hardInfo.GetDiskSerialNumber();
                if (strHardDisk == "")
                    strHardDisk = hardInfo.GetCpuID();
                string mstr = string.Format(@"Declare @mFPosNumber varchar(100) Select @mFPosNumber = mFPosNumber from Parameter_Pos
                select FItemID,FPCName from B_POSInfo --where FPosNumber = @mFPosNumber and FPC_IP = '{0}'", strHardDisk);
                DataTable dt = DataHelperLocal.GetDataTable(mstr);
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    // Convert.ToInt32 throws on a NULL FItemID, which the catch turns into a
                    // message box.
                    SysVar.iClientPosID = Convert.ToInt32(dr["FItemID"]);
                }
                else
                {
                    // With no rows, iClientPosID keeps its previous value.
                    MessageBox.Show("当前机台号不存在，请重新设置");
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("验证机台号出错,提示信息：" + ee.Message);
            }
        }
        /// <summary>
        /// 限权柜台
        /// </summary>
        /// <param name="RsName">权限组名</param>
        public void GetUserRestrictPos(string RsName)
        {
            // The rows are found by joining the current user's handler group to ha_RestrictPos on
            // ha_grID. The query is keyed on SysVar.iUserID, not on RsName.
            string msql = "SELECT ha_RestrictPos.*, handlers.haID AS haID\r\n                        FROM ha_RestrictPos INNER JOIN\r\n                        handlers ON ha_RestrictPos.MPos_haID = handlers.ha_grID where handlers.haID =" + SysVar.iUserID.ToString();
            DataTable dt = DataHelperLocal.GetDataTable(msql);
        }
        /// <summary>
        /// 执行后台数据操作库
        /// </summary>
        public static void AutoExecSQL()
        {
            // The remote state is refreshed first, and the method returns at once when
            // SysVar.NetState is false.
            RmoWebService.GetRmoState(true);
            if (!SysVar.NetState)
            {
                return;
            }
            string FItemID;
            string sSqlstr;
            // The highest locally recorded command id for this store or store 0 with a '0' or NULL
            // result marks the resume point. For example, local max 120 fetches server items 121
            // onward in ascending order.
            string msql = "select isnull(Max(FItemID),0) from t_RemoteDispose where (FStockID = 0 or FStockID =" + SysVar.iStockID.ToString() + ") and isnull(FResultStr,'0')='0'";
            FItemID = SysFunction.ConvertToString(DataHelperLocal.GetValue(msql));
            try {
                msql = "select * from t_RemoteDispose where (FStockID = 0 or FStockID =" + SysVar.iStockID.ToString() + ") and FItemID>" + FItemID + " order by FItemID";
                DataTable dtTemp = RmoWebService.GetPosDataTableBySql(msql);
                if (dtTemp == null)
                {
                    return;
                }
                msql = "";
                foreach (DataRow dr in dtTemp.Rows)
                {
                    // The four SQL parts are joined with line breaks and run locally as one batch.
                    msql = SysFunction.ConvertToString(dr["FSqlStr1"]) + "\r\n" + SysFunction.ConvertToString(dr["FSqlStr2"]) + "\r\n" + SysFunction.ConvertToString(dr["FSqlStr3"]) + "\r\n" + SysFunction.ConvertToString(dr["FSqlStr4"]) + "\r\n";
                    FItemID = SysFunction.ConvertToString(dr["FItemID"] );
                    try
                    {
                        // An empty return string means the batch succeeded.
                        sSqlstr = DataHelperLocal.ExecuteSQL(msql);
                        if (sSqlstr == "")
                        {
                            //插入操作记录
                            msql = @"
                        insert into t_RemoteDispose(
                        FItemID,FStockID,FDate,FSqlStr1,FSqlStr2,FSqlStr3,FSqlStr4,FResultStr
                        )
                        values
                        (
                        " + FItemID + "," + SysFunction.ConvertToString(dr["FStockID"]) + ",getdate(),'" + SysFunction.ConvertToString(dr["FSqlStr1"]).Replace("'", "''") + "','" + SysFunction.ConvertToString(dr["FSqlStr2"]).Replace("'", "''") + "','" + SysFunction.ConvertToString(dr["FSqlStr3"]).Replace("'", "''") + "','" + SysFunction.ConvertToString(dr["FSqlStr4"]).Replace("'", "''") + "','0')";
                            // The local copy stored with result '0' is what advances the resume
                            // point for the next run.
                            DataHelperLocal.ExecuteSQL(msql);

                            //回传操作记录
                            msql = "update t_RemoteDispose set Fdate=getdate(),FResultStr='0' where FItemID=" + FItemID + " and FStockID =" + SysVar.iStockID.ToString();
                            RmoWebService.SetPosExecuteSQL(msql);
                        }
                        else
                        {
                            // No local copy is inserted for a failed batch, so unless a later item
                            // succeeds the next run fetches this item again.
                            msql = "update t_RemoteDispose set Fdate=getdate(),FResultStr='" + sSqlstr.Replace("'", "''") + "' where FItemID=" + FItemID + " and FStockID =" + SysVar.iStockID.ToString();
                            RmoWebService.SetPosExecuteSQL(msql);
                        }
                    }
                    catch (Exception ee)
                    {
                        //同步本地信息
                        msql = "update t_RemoteDispose set Fdate=getdate(),FResultStr='" + ee.Message.Replace("'", "''") + "' where FItemID=" + FItemID;
                        // An exception records its message locally and on the server, then ends
                        // the run, so the remaining items wait for the next call.
                        DataHelperLocal.ExecuteSQL(msql);
                        //同步服务器信息
                        msql = "update t_RemoteDispose set Fdate=getdate(),FResultStr='" + ee.Message.Replace("'", "''") + "' where FItemID=" + FItemID + " and FStockID =" + SysVar.iStockID.ToString();
                        RmoWebService.SetPosExecuteSQL(msql);
                        return;
                    }

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// 保存前台机台号
        /// </summary>
        /// <param name="FItemID">机台号</param>
        /// <returns>保存成功返回:true; 保存不成功返回false</returns>
        public static bool SavePOSInfo(int FItemID, DataSet ds)
        {
            // Each source row becomes one command that deletes all of B_POSInfo and inserts one
            // row, and all commands share one transaction. With two rows, only the second row's
            // name and number remain, under the given FItemID.
            bool blSuccess = false;
            try
            {
                if (ds == null) return false;
                DataTable dtTemp = ds.Tables[0];
                SqlParameterList sqlParaMaster = new SqlParameterList();
                List<CommandInfo> _list = new List<CommandInfo>();
                string mstr = @"Delete from B_POSInfo
	                        Insert into B_POSInfo(FItemID, FPosName, FPosNumber)
	                        values(@FItemID,@FPosName,@FPosNumber)";
                foreach (DataRow dr in dtTemp.Rows)
                {
                    sqlParaMaster = new SqlParameterList();
                    sqlParaMaster.Add(@"@FItemID", SqlDbType.Int, FItemID);
                    sqlParaMaster.Add(@"@FPosName", SqlDbType.VarChar, CommFunc.ConvertDBNullToString(dr["FPosName"]));
                    sqlParaMaster.Add(@"@FPosNumber", SqlDbType.VarChar, CommFunc.ConvertDBNullToString(dr["FPosNumber"]));
                    CommandInfo cmd = new CommandInfo(mstr, sqlParaMaster.Get_List());
                    _list.Add(cmd);
                }
                // Success means ExecuteSqlTran returned a positive count. Exceptions, including a
                // DataSet without tables, show a message box and return false.
                if (DataHelperLocal.ExecuteSqlTran(_list) > 0)
                {
                    blSuccess = true;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("保存前台机台号失败，错误信息：" + ee.Message);
            }
            return blSuccess;
        }
        /// <summary>
        /// 计算当前使用的促销标志
        /// </summary>
        public static void SetSalesPromFlag()
        {
            try
            {
                // 初始化促销类型值为空
                for (int i = 1; i < 200; i++)
                {
                    SysVar.aLargess_Type[i] = 0;
                }
                SysFunction mySysFun = new SysFunction();
                // The query keeps promotions whose date range covers now, whose PLKshbz and
                // PLstate are 1 and which belong to this store. GROUP BY returns each type once.
                string msql = string.Format(@"SELECT PLtype FROM Pr_LargessK  where (BeginDate <= GETDATE()) AND (GETDATE() <= EndDate) and (PLKshbz = 1) 
                     and (PLstate = 1) and (PLstID = {0}) Group by PLtype", SysVar.iStockID);
                int iPLtype = 0;
                DataTable dt = DataHelperLocal.GetDataTable(msql);
                foreach (DataRow dr in dt.Rows)
                {
                    iPLtype = CommFunc.ConvertDBNullToInt32(dr["PLtype"]);
                    // PLtype is used directly as the array index. An index outside the array
                    // throws, the message box appears, and flags set before it stay set.
                    SysVar.aLargess_Type[iPLtype] = 1;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("计算促销时失败，错误信息：" + ee.Message);
            }
        }
        /// <summary>
        /// 获取JSON数组
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string GetGoodsList(System.Data.DataTable dt)
        {
            // Each row becomes a Hashtable of four trimmed strings and Json.NET serialises the
            // list as an array of objects. Price and quantity are therefore JSON strings such as
            // "12.50", and key order within an object is not fixed.
            ArrayList goodsList = new ArrayList();
            foreach (DataRow dr in dt.Rows)
            {
                Hashtable item = new Hashtable();
                item.Add("goodsId", CommFunc.ConvertDBNullToString(dr["mFItemID"]).Trim());
                item.Add("goodsName", CommFunc.ConvertDBNullToString(dr["mFName"]).Trim());
                item.Add("price", CommFunc.ConvertDBNullToString(dr["mFActualPrice"]).Trim());
                item.Add("quantity", CommFunc.ConvertDBNullToString(dr["mFQty"]).Trim());
                goodsList.Add(item);
            }
            string JSONString = Newtonsoft.Json.JsonConvert.SerializeObject(goodsList);
            return JSONString;
        }
        /// <summary>
        /// 设置触屏餐厅台位单据数
        /// </summary>
        /// <param name="mClassID"></param>
        public void setPosClassBillCount(int mClassID)
        {
            try
            {
                // The class's bill count is recomputed from Pr_PosK. A class with no bills has no
                // row in the grouped subquery, so its FBillCount keeps the old value. Errors are
                // swallowed.
                string msql = string.Format(@"Update Pr_PosClass set FBillCount = b.FBillCount FROM dbo.Pr_PosClass AS a INNER JOIN
                (SELECT mClassID, COUNT(KInterID) AS FBillCount FROM dbo.Pr_PosK
                GROUP BY mClassID) AS b ON a.KInterID = b.mClassID WHERE (a.KInterID ={0})", mClassID);
                DataHelperLocal.ExecuteSQL(msql);
            }
            catch
            {

            }
        }
        /// <summary>
        /// 设置明细商品的真实POS序号
        /// </summary>
        /// <param name="dtSlaver">明细商品</param>
        public static void setSlaverDtEntryNo(DataTable dtSlaver)
        {
            // Rows are numbered 1 to n in their current table order, overwriting any existing
            // mEntryNO.
            int iNo = 1;
            foreach (DataRow dr in dtSlaver.Rows)
            {
                dr["mEntryNO"] = iNo;
                iNo++;
            }
        }

        /// <summary>
        /// 用户资料
        /// </summary>
        /// <param name="msql">查询用户的SQL语句</param>
        public System.Data.DataTable  GetRmoUserData (string msql)
        {

            // The service URL is reloaded from local settings before the remote call. This read is
            // outside the try, so an empty Parameter_Pos throws to the caller.
            string mSql = "SELECT FWebServiceUrl FROM Parameter_Pos";
            DataTable dtp = DataHelperLocal.GetDataTable(mSql);
            DataRow drp = dtp.Rows[0];
            SysVar.sWebServiceUrl = CommFunc.ConvertDBNullToString(drp["FWebServiceUrl"]);
            try
            {
                // Found users are written locally, then the first row's ha_grID selects its
                // group's restriction rows, which are also stored. The remote table is returned as
                // is, which may be null or empty; an exception shows its message and returns null.
                DataTable dt1 = RmoWebService.GetPosDataTableBySql(msql);
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    SysDownRmoData.A_SetPosBase_User(dt1, 5, false);
                    string ha_grID = CommFunc.ConvertDBNullToString(dt1.Rows[0]["ha_grID"]);
                    string mStr = string.Format("SELECT *  FROM ha_RestrictPos where MPos_haID ={0}", ha_grID);
                    DataTable dt2 = RmoWebService.GetPosDataTableBySql(mStr);
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        SysDownRmoData.A_SetPosBase_UserRight(dt2, 6, false);
                    }
                }
                return dt1;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
                return null;
            }

        }

        //单据折扣权限
        public void CheckUserRight(int mUserID)
        {
            // Any local restriction row for the user's group ends the check. Otherwise the user's
            // handler record and group rights are pulled from the server into the local tables.
            string mStr = string.Format(@"SELECT ha_RestrictPos.mMaxPr_Agio
                        FROM ha_RestrictPos INNER JOIN
                        handlers ON ha_RestrictPos.MPos_haID = handlers.ha_grID where handlers.haid ={0}", mUserID);
            DataTable dt = DataHelperLocal.GetDataTable(mStr);
            if (dt.Rows.Count > 0)
                return;
            string mSql = "select * from handlers where haID = " + mUserID.ToString();

            GetRmoUserData(mSql);
        }
    }
}
