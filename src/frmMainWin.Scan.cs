/*
 * Turns what the cashier scans or types into lines on the current bill, and also shows the change
 * due, guards exit and runs the startup sequence. AddDataRow is the entry point for item entry. It
 * blocks entry while the NC shift handover has failed, sends 13- or 18-character scale barcodes to
 * AddDataRow_Bl, and otherwise looks the product up in the local database with any active price
 * adjustment applied. It then merges the scan into a matching line, appends a new priced line, or
 * asks for a choice or a gift pack. Both entry paths write to the same bound tables: binMaster
 * holds the bill header with its member ID, binDetail holds the bill lines, and txtSendKey is
 * cleared and refocused after each successful entry. The fields currentAddPrzdm,
 * currentAddPrzdmQty and currentRowId record the line the last scan touched. MainForm_Shown loads
 * lookups, opens a bill and starts a one-minute timer before any scanning begins.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;

using BaseLib;
using grproLib;
using Loading;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;
using TPaySDK;
using Yitter.IdGenerator;
using ControlLib;
using Model;

namespace POS
{
    public partial class frmMainWin : BaseForm
    {
        /// <summary>
        /// Shows the paid and change amounts of the finished bill. Making pnlChange visible also
        /// marks the bill as settled: checkExit then allows leaving, and the next AddDataRow call
        /// starts a new bill first.
        /// </summary>
        private void A_CalChange()
        {
            DataTable dtMaster = (DataTable)binMaster.DataSource;
 
            // Reads the first row of the master table, so that table must already hold the bill;
            // an empty table throws here.
            txtBillNo.Text = dtMaster.Rows[0]["PBillNo"].ToString();

            pnlChange.Visible = true;

            // The {0:N} format uses the current culture's group separators and two decimals, so a
            // change amount of 1234.5 shows as 1,234.50.
            lblChange.Text = "支付:" + string.Format("{0:N}", dtMaster.Rows[0]["PPayAmount"]) + "    " + "找零:" + string.Format("{0:N}", dtMaster.Rows[0]["PChangeAmount"]);
        }

        /// <summary>
        /// Exit is refused while an unpaid bill still has lines. Otherwise the cashier chooses Yes,
        /// No or Cancel, and any answer but Cancel ends the process.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // checkExit is false only when the change panel is hidden and at least one detail row
            // exists.
            if (!checkExit())
            {
                MessageBox.Show("有未结帐的明细，不能退出，请取消单据数据后退出！");
                txtSendKey.Focus();
                return;
            }

            // Button2 is the default, so pressing Enter picks No, which the prompt describes as
            // exiting without shutting down.
            DialogResult dldResult = MessageBox.Show("退出系统后直接关机吗？选择：[是]-关机，[否]-退出系统，[取消]-不退出系统。", "提示：",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (dldResult == DialogResult.Cancel) return;

            // Runs before the process ends, because nothing after Environment.Exit executes.
            A_GetGoodsListType(0);

            // Environment.Exit ends the process at once with Environment.ExitCode, which is 0
            // unless something has set it.
            Environment.Exit(System.Environment.ExitCode);

            if (dldResult == DialogResult.Yes)
            {
            }
        }
        /// <summary>
        /// Returns true when the change panel is visible, because the bill is then already paid and
        /// its rows do not block exit. When the panel is hidden, true means the detail table is
        /// empty.
        /// </summary>
        public bool checkExit()
        {
            if (pnlChange.Visible == false)
            {
                DataTable dtDetail = (DataTable)binDetail.DataSource;
                if (dtDetail.Rows.Count > 0)
                {
                    return false;
                }
            }
            return true;
        }

        //打开生日统计
        private void ShowBirthdayMember()
        {
            try
            {
                // The birthday dialog depends on the Parameter table having a row with mVIP_Link =
                // 1 and on SysVar.NetState being true.
                string sSql = "SELECT mVIP_Link FROM Parameter WHERE (mVIP_Link = 1)";
                bool dbCheck = DataHelperLocal.CheckData(sSql);
                if (dbCheck && SysVar.NetState == true)
                {
                    frmVIPBirthdayInfo fs = new frmVIPBirthdayInfo();
                    fs.WindowState = FormWindowState.Normal;
                    fs.SetLoadDataPage();
                    fs.BindData();
                    // The dialog opens only when its birthday list has rows, but the form is
                    // disposed in both cases.
                    if (fs.dtGoods.Rows.Count > 0)
                        fs.ShowDialog();
                    fs.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any failure is only reported, so MainForm_Shown goes on with the rest of the
                // startup.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs the startup steps in a fixed order: title, goods types, pricing scale, a new bill,
        /// style, BindRsPos and input focus. After that come A_SetDataExStar, the background timer,
        /// the birthday popup and the POS-type refresh, and finally the NC handover check.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            this.Text = SysVar.sVersion;

          
            BindGoodsType();
            A_SetPricingScale();

            A_SetNewBill();
            A_GetSysStyle();
            BindRsPos();
            txtSendKey.Focus();

            A_SetDataExStar();
            // System.Threading.Timer calls ExecuteTask on a thread-pool thread right away (due
            // time 0) and then every 60000 ms. Storing it in _timer keeps a reference so the timer
            // is not garbage collected, and because of the thread-pool thread ExecuteTask cannot
            // touch controls directly.
            _timer = new System.Threading.Timer(ExecuteTask, null, 0, 60000);

            //弹出生日统计
            ShowBirthdayMember();

            // Calls the change handler directly with null sender and arguments, so that handler
            // must not dereference them.
            txtPOSType_TextChanged(null, null);

            // The same SysVar.hasPushToNc check runs at the start of every AddDataRow call, so
            // with a failed handover no item can be added until A_setClassTo clears it.
            if (SysVar.hasPushToNc == 1)
            {
                MessageBox.Show("NC交班失败，无法继续下单。如果需要继续下单，请重试交班后选择手动交班。");
                A_setClassTo();
            }
        }

        /// <summary>
        /// Inserts the text through the clipboard, which replaces whatever the clipboard held.
        /// Clipboard.SetText throws on a null or empty string, and Paste replaces the current
        /// selection in txtSendKey.
        /// </summary>
        private void SetText(string sChar)
        {
            Clipboard.SetText(sChar);
            txtSendKey.Paste();
        }

        #region 称重条码
        //地磅标签     
        private void AddDataRow_Bl(string sNumber, int iTag)
        {
            // Decodes a scale barcode. It takes a product key from the code according to
            // SysVar.iBalanceMode and looks up an active scale-priced product with its adjusted
            // price. It then reads quantity and amount from fixed character positions, applies
            // special and member prices that are lower, and appends one detail row.
            SysFunction fun = new SysFunction();
            // Modes 3 and 6 also read five characters from index 12, so they need at least 17
            // characters. A 13-character code in those modes throws on Substring, and AddDataRow's
            // catch reports the error.
            if (sNumber.Length < 13)
            {
                MessageBox.Show("生鲜商品条码错误！");
                return;
            }
            // When barcode verification is on, GetCodeBarVerify must accept the whole scanned
            // string before any lookup.
            if (SysVar.iCodeBarVerify == 1)
            {
                if (!SysFunction.GetCodeBarVerify(sNumber))
                {
                    MessageBox.Show("生鲜商品条码有误！");
                    return;
                }
            }
            // Collects into the temp table #Data the products with isuse above 0 but not 3 and
            // FPriceMode above 0, that is, items sold by the scale, together with their category
            // and unit names.
            string sSql = "SELECT dbo.ProductK.*, dbo.ProductLb.lb_zdm AS lb_zdm, dbo.ProductLb.lb_mc AS lb_mc, \n" +
                        "                        dbo.ProductLb.lb_jb AS lb_jb, dbo.ProductLb.lb_fl AS lb_fl, \n" +
                        "                        dbo.ProductUnit.UnitName AS UnitName INTO #Data FROM dbo.ProductK INNER JOIN\n" +
                        "                        dbo.ProductLb ON dbo.ProductK.prlbID = dbo.ProductLb.LB_ID INNER JOIN\n" +
                        "                        dbo.ProductUnit ON dbo.ProductK.UnitID = dbo.ProductUnit.FUnitID where \n" +
                        "                        (dbo.ProductK.isuse > 0) and (dbo.ProductK.isuse <> 3) and (dbo.ProductK.FPriceMode > 0)";
            string sItem = "";
            // Picks the lookup key by mode. Mode 2 matches the first six characters to FNumber;
            // modes 3, 6 and 7 take the key from A_GetBalanceCode; modes 8 and 9 match the first
            // seven characters to the prtm barcode column; all other modes match the first seven
            // characters to FNumber. For example, in mode 0 the code 2012345012509 gives the key
            // 2012345.
            switch (SysVar.iBalanceMode)
            {
                case 2:
                    sItem = sNumber.Substring(0, 6);
                    sSql = sSql + " and (dbo.ProductK.FNumber = '" + sItem.Replace("'", "''") + "')";
                    break;
                case 3:
                case 6:
                case 7:
                    sItem = A_GetBalanceCode(sNumber);
                    sSql = sSql + " and (dbo.ProductK.FNumber = '" + sItem.Replace("'", "''") + "')";

                    break;
                case 8:
                case 9:
                    sItem = sNumber.Substring(0, 7);
                    sSql = sSql + " and (dbo.ProductK.prtm = '" + sItem.Replace("'", "''") + "')";
                    break;
                default:
                    sItem = sNumber.Substring(0, 7);
                    sSql = sSql + " and (dbo.ProductK.FNumber = '" + sItem.Replace("'", "''") + "')";
                    break;
            }
            // Overwrites lsj with VSPMx_ndj from the newest adjustment entry (highest MEntryID)
            // per item for this stock, counting only entries whose mode is null or 0, whose state
            // is 1 and whose date range covers now. Items without such an entry keep the lsj from
            // ProductK. The batch then returns the rows ordered by FNumber and drops the temp
            // table.
            sSql = sSql + " Update #Data set lsj = b.VSPMx_ndj\n                FROM #Data INNER JOIN\n                (SELECT MFitemID, VSPMx_ndj, VSP_stid\n                FROM dbo.SalesPriceAdjust INNER JOIN\n\t\t        (SELECT MAX(MEntryID) AS MEntryID FROM dbo.SalesPriceAdjust AS a\n\t\t        WHERE (VSPAdjustMode is null or VSPAdjustMode = 0) and (VSPstate = 1) AND (VSP_StarDt <= GETDATE()) AND (VSP_EndDt >= GETDATE()) \n\t\t        AND (VSP_stid = " + SysVar.iStockID.ToString() + ") group by MFitemID, VSP_stid) AS b ON \n\t\t        dbo.SalesPriceAdjust.MEntryID = b.MEntryID\n                WHERE (VSPstate = 1) and (VSP_StarDt <= GETDATE()) AND (VSP_EndDt >= GETDATE()) AND (VSP_stid = " + SysVar.iStockID.ToString() + ")) AS b ON #Data.FItemID = b.MFitemID\n                select * from #Data order by Fnumber drop table #Data ";

            DataTable dt = DataHelperLocal.GetDataTable(sSql);
            // When nothing matches, the message shows the extracted key and the input stays
            // selected so the cashier can scan again.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("没有商编码为[" + sItem + "]" + "的生鲜商品,请检查!", "提示");
                txtSendKey.SelectAll();
                txtSendKey.Focus();
            }
            else
            {
                // Only the first row, ordered by FNumber, is used.
                DataRow drRow = dt.Rows[0];



                SysVar.sGetPriceLog = SysVar.sGetPriceLog + "\r\n商品档案价格：" + drRow["lsj"].ToString();


                // A null or zero price falls back to A_GetSAdjustPrice for the item, and that
                // value is written back into the row.
                if (CommFunc.ConvertDBNullToDecimal(drRow["lsj"]) == decimal.Zero) drRow["lsj"] = A_GetSAdjustPrice(Convert.ToInt32(drRow["FItemID"]));
                int iItemID = Convert.ToInt32(drRow["FItemID"]);
                decimal dPrice = CommFunc.ConvertDBNullToDecimal(drRow["lsj"]);
                // dPrice stays the list price and becomes mFPrice. dAprice is the actual price,
                // which barcode, special or member prices may change.
                decimal dAprice = dPrice;
                int iOut = 0;
                String strFNumber = "";

                decimal dJe = 0;
                decimal dActualJe = 0;
                decimal Qty = 0;

                switch (SysVar.iBalanceMode)
                {
                    // Modes 0, 7 and 8 carry the amount in cents in five digits at index 7. The
                    // quantity is amount divided by price, rounded to SysVar.iDcPointQty decimals.
                    // For example, 01250 gives 12.50, and at a price of 25 the quantity is 0.5.
                    case 0://总金额
                    case 7:
                    case 8:
                        strFNumber = sNumber.Substring(7, 5);
                        // TryParse only checks the field, and the value used is read again through
                        // ConvertDBNullToDecimal.
                        if (!decimal.TryParse(strFNumber, out dJe))
                        {
                            MessageBox.Show("生鲜条码金额段有问题"); return;
                        }
                        dJe = CommFunc.ConvertDBNullToDecimal(strFNumber) / 100;
                        // Prevents a division by zero when the quantity is derived from a zero
                        // price.
                        if (dAprice == decimal.Zero)
                        {
                            MessageBox.Show("生鲜商品选择金额时价格不能为0"); return;
                        }
                        Qty = System.Math.Round(dJe / dAprice, SysVar.iDcPointQty);
                        dActualJe = dJe;

                        // With mFScaleSpPrice set, a positive special price below the actual price
                        // replaces it, and the actual amount becomes quantity times that price.
                        // mFAmount still keeps the amount printed on the barcode.
                        if (SysVar.mFScaleSpPrice == 1)
                        {
                            decimal dJm = fun.GetSpPrice(SysVar.iStockID, iItemID, 1, dAprice, dAprice, ref iOut);
                            if (dAprice > dJm && dJm > 0)
                            {
                                dAprice = dJm;
                                dActualJe = Qty * dAprice;
                            }
                        }
                        break;
                    // Modes 1 and 9 carry the quantity in five digits at index 7. For FPriceMode 2
                    // the digits are a plain count; otherwise they are divided by 1000 and
                    // multiplied by SysVar.iScaleConvert, so 01250 gives 1.25 when iScaleConvert
                    // is 1.
                    case 1:
                    case 9:// 数量
                        strFNumber = sNumber.Substring(7, 5);
                        if (!decimal.TryParse(strFNumber, out Qty))
                        {
                            MessageBox.Show("生鲜条码数量段有问题"); return;
                        }
                        if (CommFunc.ConvertDBNullToInt32(drRow["FPriceMode"]) == 2)
                            Qty = CommFunc.ConvertDBNullToDecimal(strFNumber);
                        else
                            Qty = CommFunc.ConvertDBNullToDecimal(strFNumber) / 1000 * SysVar.iScaleConvert;

                        dJe = Qty * dPrice;
                        dActualJe = Qty * dAprice;

                        // In these modes any positive special price replaces the actual price.
                        // Unlike the amount modes, this does not depend on mFScaleSpPrice or on
                        // the special price being lower.
                        decimal dj = fun.GetSpPrice(SysVar.iStockID, iItemID, 1, dAprice, dAprice, ref iOut);
                        if (dj > 0)
                        {
                            dAprice = dj;
                            dActualJe = Qty * dAprice;
                        }
                        break;
                    case 2: //单件金额
                        // Mode 2 uses the first six characters for the product, so the amount in
                        // cents takes six digits at index 6. For example, 012345 gives 123.45.
                        strFNumber = sNumber.Substring(6, 6);
                        if (!decimal.TryParse(strFNumber, out dJe))
                        {
                            MessageBox.Show("生鲜条码金额段有问题");
                            return;
                        }
                        dJe = CommFunc.ConvertDBNullToDecimal(strFNumber) / 100;
                        if (dAprice == decimal.Zero)
                        {
                            MessageBox.Show("生鲜商品选择金额时价格不能为0");
                            return;
                        }
                        Qty = System.Math.Round(dJe / dAprice, SysVar.iDcPointQty);
                        dActualJe = dJe;

                        if (SysVar.mFScaleSpPrice == 1)
                        {
                            decimal dJm = fun.GetSpPrice(SysVar.iStockID, iItemID, 1, dAprice, dAprice, ref iOut);
                            if (dAprice > dJm && dJm > 0)
                            {
                                dAprice = dJm;
                                dActualJe = dAprice * Qty;
                            }
                        }
                        break;
                    case 3: //总重量金额
                        // Mode 3 puts the weight at index 7 and the amount at index 12. Here
                        // FPriceMode 2 also divides by 1000, unlike mode 1. For example, weight
                        // 00500 with amount 01000 gives quantity 0.5, amount 10.00 and a derived
                        // unit price of 20.0000, rounded to four places.
                        strFNumber = sNumber.Substring(7, 5);
                        if (!decimal.TryParse(strFNumber, out Qty))
                        {
                            MessageBox.Show("生鲜条码重量段有误"); return;
                        }
                        if (CommFunc.ConvertDBNullToInt32(drRow["FPriceMode"]) == 2)
                            Qty = CommFunc.ConvertDBNullToDecimal(strFNumber) / 1000;
                        else
                            Qty = CommFunc.ConvertDBNullToDecimal(strFNumber) / 1000 * SysVar.iScaleConvert;

                        strFNumber = sNumber.Substring(12, 5);
                        if (!decimal.TryParse(strFNumber, out dJe))
                        {
                            MessageBox.Show("生鲜条码金额段有误"); return;
                        }
                        dJe = CommFunc.ConvertDBNullToDecimal(strFNumber) / 100;
                        // A weight of zero or less would make the unit-price division fail or go
                        // negative, so the code is rejected.
                        if (Qty <= 0)
                        {
                            MessageBox.Show("生鲜条码重量段有误"); return;
                        }
                        dAprice = System.Math.Round(dJe / Qty, 4);
                        dActualJe = dJe;

                        if (SysVar.mFScaleSpPrice == 1)
                        {
                            decimal dJm = fun.GetSpPrice(SysVar.iStockID, iItemID, 1, dAprice, dAprice, ref iOut);
                            if (dAprice > dJm && dJm > 0)
                            {
                                dAprice = dJm;
                                dActualJe = dAprice * Qty;
                            }
                        }
                        break;
                    case 6: //总重量数量
                        // Mode 6 reverses mode 3's layout: the amount in cents is at index 7 and
                        // the weight at index 12. The unit price is derived the same way.
                        strFNumber = sNumber.Substring(7, 5);
                        if (!decimal.TryParse(strFNumber, out dJe))
                        {
                            MessageBox.Show("生鲜条码金额段有误"); return;
                        }
                        dJe = CommFunc.ConvertDBNullToDecimal(strFNumber) / 100;

                        strFNumber = sNumber.Substring(12, 5);
                        if (!decimal.TryParse(strFNumber, out Qty))
                        {
                            MessageBox.Show("生鲜条码重量段有误"); return;
                        }
                        if (CommFunc.ConvertDBNullToInt32(drRow["FPriceMode"]) == 2)
                            Qty = CommFunc.ConvertDBNullToDecimal(strFNumber) / 1000;
                        else
                            Qty = CommFunc.ConvertDBNullToDecimal(strFNumber) / 1000 * SysVar.iScaleConvert;

                        if (Qty <= 0)
                        {
                            MessageBox.Show("生鲜条码重量段有误"); return;
                        }
                        dAprice = System.Math.Round(dJe / Qty, 4);
                        dActualJe = dJe;

                        if (SysVar.mFScaleSpPrice == 1)
                        {
                            decimal dJm = fun.GetSpPrice(SysVar.iStockID, iItemID, 1, dAprice, dAprice, ref iOut);
                            if (dAprice > dJm && dJm > 0)
                            {
                                dAprice = dJm;
                                dActualJe = dAprice * Qty;
                            }
                        }
                        break;
                    default:
                        // Any other mode, such as 4 or 5, is rejected without adding a row.
                        MessageBox.Show("生鲜条码错误！");
                        return;
                }

                // The member ID comes from the current bill header. With mFScaleVipPrice set, a
                // positive member price below the actual price replaces it. That member price is
                // looked up from the list price.
                DataRow drMaster = ((DataRowView)binMaster.Current).Row;
                int iVIPID = Convert.ToInt32(drMaster["mVIP_ID"]);
                if (iVIPID > 0 && SysVar.mFScaleVipPrice == 1)
                {
                    decimal dVprice = fun.GetVipPrice(iVIPID, iItemID, dPrice, ref iOut);
                    if (dAprice > dVprice && dVprice > 0)
                    {
                        dAprice = dVprice;
                        dActualJe = dAprice * Qty;
                    }
                }
                SysVar.sGetPriceLog = SysVar.sGetPriceLog + ";商品ID：" + drRow["FItemID"].ToString();

                // AddNew appends the row first, so binDetail.Count already includes it and
                // mEntryNO is 1-based; the third line gets 3.
                DataRow drDetail = ((DataRowView)binDetail.AddNew()).Row;
                drDetail["mEntryNO"] = binDetail.Count;
                drDetail["mFItemID"] = drRow["FItemID"];
                drDetail["mFNumber"] = drRow["FNumber"];
                // Stores the full scanned barcode as the code, whereas AddDataRow stores the
                // product's own barcode.
                drDetail["mFCode"] = sNumber;
                drDetail["mFName"] = drRow["prmc"];
                drDetail["ggxh"] = drRow["ggxh"];
                drDetail["mFUnitID"] = drRow["UnitID"];
                drDetail["mFUnitXS"] = drRow["UnitXS"];
                drDetail["mF_Przdm"] = drRow["Przdm"];
                drDetail["mUnitName"] = drRow["UnitName"];
                drDetail["mFPrice"] = dPrice;
                drDetail["mFActualPrice"] = dAprice;
                drDetail["mFDiscount"] = 1;
                drDetail["mFDiscount2"] = 1;
                // The discount is actual price over the adjusted list price, for example 18 / 20 =
                // 0.9. A zero lsj leaves the discount at 1.
                if (CommFunc.ConvertDBNullToDecimal(drRow["lsj"]) != decimal.Zero) drDetail["mFDiscount"] = dAprice / CommFunc.ConvertDBNullToDecimal(drRow["lsj"]);
                drDetail["mFQty"] = Qty;
                drDetail["mFAmount"] = dJe;

                // The discount amount is list amount minus actual amount after GetRealAmountRow.
                // For example, 12.50 - 11.25 gives 1.25.
                drDetail["mFActualAmount"] = fun.GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(dActualJe));
                drDetail["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(drDetail["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(drDetail["mFActualAmount"]);
                drDetail["mFReduceAmount"] = 0;

                drDetail["mlb_ID"] = drRow["prlbID"];
                drDetail["FCouponType"] = CommFunc.ConvertDBNullToInt32(drRow["FCouponType"]);
                drDetail["mFPOSType"] = txtGetQty.Text;
                // Type 1 is the same marker AddDataRow's merge lookup uses, so with merging on, a
                // later ordinary scan of the same item can add to this scale row.
                drDetail["mFDataType"] = 1;
                drDetail["mFPromType"] = iOut;
                drDetail["minpfj"] = CommFunc.ConvertDBNullToDecimal(drRow["minpfj"]);
                drDetail["Mx_UpBz"] = false;
                drDetail["FPriceMode"] = CommFunc.ConvertDBNullToInt32(drRow["FPriceMode"]);
                //组合商品标记
                drDetail["Fcompagesflag"] = CommFunc.ConvertDBNullToInt32(drRow["Fcompagesflag"]);

                // EndEdit commits the pending new row to the bound table.
                binDetail.EndEdit();

                txtSendKey.Text = "";
                txtSendKey.Focus();
            }
        }
        #endregion

        /// <summary>
        /// sNumber is a code, barcode or name fragment, or an item ID when mItemidFlag is nonzero.
        /// hQty is the quantity to add, and mScaleFlag makes non-mode-1 items take their quantity
        /// from txtGetQty. isGiftRow adds a zero-priced line of type 88, and sourceId links the new
        /// line to a parent row. Each call ends in one of these ways: a scale route, a gift-pack
        /// attempt, a chooser, a merge, or a new line.
        /// </summary>
        private void AddDataRow(string sNumber, int mItemidFlag, decimal hQty, bool mScaleFlag,bool isGiftRow=false,long sourceId=0)
        {
            // A scan that adds no line leaves no gift to look up.
            currentAddPrzdm = 0;
          
           
            try
            {

                // Every scan stops here while the NC handover flag is set.
                if (SysVar.hasPushToNc == 1)
                {
                    MessageBox.Show("NC交班失败，无法继续下单。如果需要继续下单，请重试交班后选择手动交班。");
                    A_setClassTo();
                    return;
                }
                // The first scan after a paid bill starts a new bill before the item is looked up.
                if (pnlChange.Visible) A_SetNewBill();
                if (sNumber.Length == 0) return;
                SysVar.sGetPriceLog = SysVar.sGetPriceLog + "商品扫描：" + sNumber;
                string sSql = "";
                // Only 13- and 18-character inputs are tried as scale codes, and they go to
                // AddDataRow_Bl only when A_GetBalanceCode returns a key.
                if (sNumber.Length == 13 || sNumber.Length == 18)
                {
                    if (A_GetBalanceCode(sNumber) != "")
                    {
                        AddDataRow_Bl(sNumber, mItemidFlag);
                        return;
                    }
                }

                // Doubling single quotes keeps the input inside the SQL string literals. The text
                // search matches FNumber or prtm exactly, or any name containing the input; with
                // bLookNameFlag it also searches the prpym column. Products must also have a
                // goodsScope that mentions shop or contains the store ID.
                string sKey = sNumber.Replace("'", "''");
                if (mItemidFlag == 0)
                {
                    sSql = "SELECT dbo.ProductK.*, dbo.ProductLb.lb_zdm AS lb_zdm, dbo.ProductLb.lb_mc AS lb_mc, \n" +
                              "                          dbo.ProductLb.lb_jb AS lb_jb, dbo.ProductLb.lb_fl AS lb_fl, \n" +
                              "                          dbo.ProductUnit.UnitName AS UnitName INTO #DATA\n" +
                              "                          FROM dbo.ProductK INNER JOIN\n" +
                              "                          dbo.ProductLb ON dbo.ProductK.prlbID = dbo.ProductLb.LB_ID INNER JOIN\n" +
                              "                          dbo.ProductUnit ON dbo.ProductK.UnitID = dbo.ProductUnit.FUnitID where \n" +
                              "                          (dbo.ProductK.isuse > 0) and (dbo.ProductK.isuse <> 3) and \n" +
                              "                          (dbo.ProductK.goodsScope='shop' or dbo.ProductK.goodsScope like'%shop%' or dbo.ProductK.goodsScope like '%" + SysVar.userStoreId.ToString() + "%') and " + //这样查要防止idhq
                              " (dbo.ProductK.FNumber = '" + sKey + "' or dbo.ProductK.prtm = '" + sKey + "' or " +
                              " dbo.ProductK.prmc like '%" + sKey + "%' ";
                    if (SysVar.bLookNameFlag)
                        sSql = sSql + " or  dbo.ProductK.prpym like '%" + sKey + "%' or dbo.ProductK.prmc like '%" + sKey + "%'";

                    sSql = sSql + ")";
                }
                else
                {
                    // In the item-ID path, Convert.ToInt64 throws on non-numeric input, and the
                    // outer catch reports it. This query also adds an empty code column.
                    sSql = "SELECT dbo.ProductK.*, dbo.ProductLb.lb_zdm AS lb_zdm, dbo.ProductLb.lb_mc AS lb_mc, \n" +
                              "                          dbo.ProductLb.lb_jb AS lb_jb, dbo.ProductLb.lb_fl AS lb_fl, \n" +
                              "                          dbo.ProductUnit.UnitName AS UnitName,'' as code INTO #DATA\n" +
                              "                          FROM dbo.ProductK INNER JOIN\n" +
                              "                          dbo.ProductLb ON dbo.ProductK.prlbID = dbo.ProductLb.LB_ID INNER JOIN\n" +
                              "                          dbo.ProductUnit ON dbo.ProductK.UnitID = dbo.ProductUnit.FUnitID where \n" +
                              "                          (dbo.ProductK.isuse > 0) and (dbo.ProductK.isuse <> 3) \n" +
                              "                          and (dbo.ProductK.goodsScope='shop' or dbo.ProductK.goodsScope like "
                              + " '%shop%' or dbo.ProductK.goodsScope like '%" + SysVar.userStoreId.ToString() + "%') and " +//这样查要防止idhq
                              "(dbo.ProductK.FItemID = " + Convert.ToInt64(sNumber).ToString() + ")";
                }
                // Applies the same price-adjustment overlay as the scale path before the rows are
                // returned.
                sSql = sSql + "Update #Data set lsj = b.VSPMx_ndj\n                FROM #Data INNER JOIN\n                (SELECT MFitemID, VSPMx_ndj, VSP_stid\n                FROM dbo.SalesPriceAdjust INNER JOIN\n\t\t        (SELECT MAX(MEntryID) AS MEntryID FROM dbo.SalesPriceAdjust AS a\n\t\t        WHERE (VSPAdjustMode is null or VSPAdjustMode = 0) and (VSPstate = 1) AND (VSP_StarDt <= GETDATE()) AND (VSP_EndDt >= GETDATE()) \n\t\t        AND (VSP_stid = " + SysVar.iStockID.ToString() + ") group by MFitemID, VSP_stid) AS b ON \n\t\t        dbo.SalesPriceAdjust.MEntryID = b.MEntryID\n                WHERE (VSPstate = 1) and (VSP_StarDt <= GETDATE()) AND (VSP_EndDt >= GETDATE()) AND (VSP_stid = " + SysVar.iStockID.ToString() + ")) AS b ON #Data.FItemID = b.MFitemID\n                select * from #Data order by Fnumber drop table #Data ";

                DataTable dt = DataHelperLocal.GetDataTable(sSql);
                
                if (dt.Rows.Count == 0)
                {
                    // When no product matches, A_SetLargessPack gets a chance to handle the input.
                    // If it succeeds, the input is cleared instead of reporting a missing product.
                    if (!A_SetLargessPack(sNumber))
                    {
                        MessageBox.Show("没此商品编码或条码,请检查!", "提示");
                        txtSendKey.SelectAll();
                        txtSendKey.Focus();
                    }
                    else
                    {
                        txtSendKey.Text = "";
                        txtSendKey.Focus();
                    }
                    return;
                }
                else if (dt.Rows.Count > 1)
                {
                    // Several matches, such as a name fragment found in many products, go to
                    // A_GetGoods so the cashier can choose one.
                    A_GetGoods(sNumber);
                    return;
                }
                else
                {


                    DataRow drRow = dt.Rows[0];


                    // For items whose FPriceMode is not 1, a scale-driven call replaces hQty with
                    // the weight in txtGetQty.
                    if (CommFunc.ConvertDBNullToInt32(drRow["FPriceMode"]) != 1 && mScaleFlag)
                    {
                        hQty = CommFunc.ConvertDBNullToDecimal(txtGetQty.Text.ToString());
                    }

                    int FPriceMode = CommFunc.ConvertDBNullToInt32(drRow["FPriceMode"]);
                    // Items with FPriceMode 0 must pass VerifyQtyScale with scale 0; otherwise the
                    // entry is refused with a message that the quantity's decimal places do not
                    // match.
                    if (FPriceMode == 0)
                    {
                        if (!SysFunction.VerifyQtyScale(CommFunc.ConvertDBNullToDouble(hQty), 0))
                        {
                            MessageBox.Show("非生鲜商品数量小数位不匹配.");
                            return;
                        }
                    }

                    int iOut = 0;// 是否促销
                    SysFunction fun = new SysFunction();
                    SysLargessMade fobj = new SysLargessMade();

                    //获取价格，先把数量和原价相关参数设置正确
                    DataRow drMaster = ((DataRowView)binMaster.Current).Row;

                    DataTable dt1 = (DataTable)binDetail.DataSource;
                    DataRow[] drs = dt1.Select("mFDataType = 1 and mFItemID = " + drRow["FItemID"].ToString());
                    int iRule = 0;
                    decimal dOutDiscount = 0;
                    decimal dOutActualPrice = 0;
                    string sOutCode = "";

                    bool isGroup = CommFunc.ConvertDBNullToInt32(drRow["isGroup"]) == 1;

                    // With merging enabled, a non-gift scan adds its quantity to the first
                    // matching line instead of creating a new one. For example, 2 on the line plus
                    // a scan of 1 gives 3.
                    if (drs.Length > 0 && SysVar.bMergedRowFlag && !isGiftRow) //需要合并行的情况，且不是赠品行
                    {
                        //找到需要合并行的地方去修改一下
                        DataRow drMerge = drs[0];
                        drMerge.BeginEdit();
                        drMerge["mFQty"] = CommFunc.ConvertDBNullToDecimal(drMerge["mFQty"]) + hQty;

                        string code = drMerge["code"].ToString();

                        //判断是否有赠品折扣 有就处理 计算商品是参加商品促销
                        decimal qty = CommFunc.ConvertDBNullToDecimal(drMerge["mFQty"]);
                        decimal price = CommFunc.ConvertDBNullToDecimal(drMerge["mFPrice"]);
                        decimal actPrice = CommFunc.ConvertDBNullToDecimal(drMerge["mFActualPrice"]);//原实价 之前的实价

                        decimal promPrice = price;//后期价格（改）
                        int itemid = Convert.ToInt32(drMerge["mFItemID"]);
                        int przdm = Convert.ToInt32(drMerge["mF_Przdm"]);
                        if (!isGiftRow)
                        {
                            // The promotion is recalculated on the accumulated quantity, list
                            // price and previous actual price, so quantity-based promotions can
                            // apply once the total is large enough. The call also returns a
                            // promotion type, a discount, a rule and a code.
                            promPrice = fun.GetPromotionPriceByConditon(
                                SysVar.iStockID,
                                itemid,//商品id
                                qty,//累积的总数量
                                price,//原价
                                actPrice,
                                przdm,
                                ref iOut,
                                ref dOutDiscount,
                                ref iRule,
                                ref sOutCode);
                            // For the GOODS_NUM_DISCOUNT code, the returned price and discount are
                            // used exactly as returned.
                            if (sOutCode == "GOODS_NUM_DISCOUNT")
                            {
                                //说明买赠的折扣造成的影响
                                drMerge["mFActualPrice"] = promPrice;
                                drMerge["mFDiscount"] = dOutDiscount;
                                drMerge["mFDataType"] = 111;//做个标记 方便前段染色
                            }

                        }
                        if (sOutCode != "GOODS_NUM_DISCOUNT")
                        {
                            // For other results, a promotion price above the previous actual price
                            // is dropped in favour of the previous one, and the discount is left
                            // unchanged. Otherwise the discount is the returned one if positive,
                            // or else promPrice / price rounded to 3 places; price 10 with
                            // promPrice 8.5 gives 0.85.
                            if (promPrice > actPrice) promPrice = actPrice;
                            else
                            {
                                decimal dDiscount = 1;
                                //计算折扣 如果不存在特换量的折扣的话
                                if (price != decimal.Zero)
                                {
                                    if (dOutDiscount > decimal.Zero)
                                        drMerge["mFDiscount"] = dOutDiscount;
                                    else
                                    {
                                        dDiscount = System.Math.Round(promPrice / price, 3);
                                        drMerge["mFDiscount"] = dDiscount;
                                    }
                                }
                            }
                        }
                        //前端（标准价格）的时候需要四舍五入
                        promPrice = System.Math.Round(promPrice, 2, MidpointRounding.AwayFromZero);
                        drMerge["mFActualPrice"] = promPrice;

                        // Amounts are recomputed from the merged quantity. With quantity 3, price
                        // 10 and a final price of 8.5, the amount is 30 and the actual amount is
                        // 25.50 (before any GetRealAmountRow adjustment), leaving a discount
                        // amount of 4.50.
                        drMerge["mFActualAmount"] = System.Math.Round(fun.GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(qty * promPrice)), 2, MidpointRounding.AwayFromZero);
                        drMerge["mFAmount"] = System.Math.Round(qty * price, 2, MidpointRounding.AwayFromZero);
                        drMerge["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(drMerge["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(drMerge["mFActualAmount"]);
                        drMerge["mFReduceAmount"] = 0;

                        drMerge.EndEdit();
                        // Records the merged line's przdm, total quantity and rowId in the fields
                        // that track the last scanned line.
                        currentAddPrzdm = przdm;

                        currentAddPrzdmQty = qty;
                        currentRowId = Convert.ToInt64(drMerge["rowId"]);

                        txtSendKey.Text = "";
                        txtSendKey.Focus();
                        return;
                    }



                    SysVar.sGetPriceLog = SysVar.sGetPriceLog + ";商品ID：" + drRow["FItemID"].ToString();
                    // Group main items carry promotion type 199 into the new line.
                    iOut = isGroup ? 199 : iOut;
                    //添加数据 
                    DataRow drDetail = ((DataRowView)binDetail.AddNew()).Row;
                    // Fills the new line from the product row. mEntryNO counts the row just added,
                    // as in the scale path.
                    drDetail["mEntryNO"] = binDetail.Count;
                    drDetail["mFItemID"] = drRow["FItemID"];
                    drDetail["mFNumber"] = drRow["FNumber"];
                    // The code stored is the product's own barcode from prtm, not the text that
                    // was scanned.
                    drDetail["mFCode"] = drRow["prtm"];
                    drDetail["mFName"] = drRow["prmc"];
                    drDetail["ggxh"] = drRow["ggxh"];
                    drDetail["mFUnitID"] = drRow["UnitID"];
                    drDetail["mUnitName"] = drRow["UnitName"];
                    drDetail["mFUnitXS"] = drRow["UnitXS"];
                    drDetail["mF_Przdm"] = drRow["Przdm"];

                    drDetail["mFPOSType"] = txtGetQty.Text;
                    // Type 88 marks gifts, 199 marks a group main item and 1 a normal line. Only
                    // type 1 lines can be merged into later.
                    drDetail["mFDataType"] = isGiftRow ? 88 : isGroup ? 199 : 1;
                    drDetail["mFPromType"] = iOut;

                    drDetail["mFPrice"] = drRow["lsj"];
                    // Gift lines start with an actual price of 0 while keeping the list price.
                    drDetail["mFActualPrice"] = isGiftRow ? 0 : drRow["lsj"];
                    if (dOutActualPrice > decimal.Zero)
                    {
                        drDetail["mFActualPrice"] = dOutActualPrice;
                        drDetail["mFDataType"] = 77;
                    }
                    drDetail["minpfj"] = drRow["minpfj"];
                    drDetail["mFDiscount"] = 1;
                    drDetail["mFDiscount2"] = 1;

                    drDetail["mFQty"] = hQty;
                    drDetail["Mx_UpBz"] = false;

                    drDetail["mlb_ID"] = drRow["prlbID"];
                    drDetail["FCouponType"] = CommFunc.ConvertDBNullToInt32(drRow["FCouponType"]);
                    drDetail["FPriceMode"] = CommFunc.ConvertDBNullToInt32(drRow["FPriceMode"]);
                    drDetail["Fcompagesflag"] = CommFunc.ConvertDBNullToInt32(drRow["Fcompagesflag"]);
                    // rowId comes from SysFunction.GetBillNo, and sourceRowId ties the line to the
                    // parent passed in (0 when there is none).
                    drDetail["rowId"] = Convert.ToInt64(SysFunction.GetBillNo());
                    drDetail["sourceRowId"] = sourceId;
                    binDetail.EndEdit();

                    SysVar.sGetPriceLog = SysVar.sGetPriceLog + "\r\n商品取价：" + drRow["lsj"].ToString();

                    // A zero list price asks the cashier for a unit price, which sets both list
                    // and actual price. If the dialog is cancelled, the prices stay at 0.
                    if (Convert.ToDouble(drRow["lsj"]) == 0)
                    {
                        frmInputTxt fiTxt = new frmInputTxt();
                        fiTxt.lbFlag.Text = "请输入单价：";
                        if (fiTxt.ShowDialog() == DialogResult.OK)
                        {
                            drDetail["mFPrice"] = CommFunc.ConvertDBNullToDecimal(fiTxt.txtSendKey.Text);
                            drDetail["mFActualPrice"] = CommFunc.ConvertDBNullToDecimal(fiTxt.txtSendKey.Text);
                            SysVar.sGetPriceLog = SysVar.sGetPriceLog + "\r\n输入单价：" + drDetail["mFActualPrice"].ToString();
                        }
                    }

                    // Values are read back from the row so that a manually entered price feeds the
                    // promotion lookup.
                    int iItemID = Convert.ToInt32(drDetail["mFItemID"]);
                    int mfprzdm = Convert.ToInt32(drDetail["mF_Przdm"]);
                    currentAddPrzdm = mfprzdm;
                    decimal dQty = CommFunc.ConvertDBNullToDecimal(drDetail["mFQty"]);
                    currentAddPrzdmQty = dQty;
                    decimal dPrice = CommFunc.ConvertDBNullToDecimal(drDetail["mFPrice"]);
                    decimal dAprice = CommFunc.ConvertDBNullToDecimal(drDetail["mFActualPrice"]);
                    //促销

                    currentRowId = Convert.ToInt64(drDetail["rowId"]);
                    // Non-gift lines take their actual price from the promotion lookup on this
                    // line's quantity. The promotion type and code are stored on the line, and the
                    // merge path later reads that code.
                    if (!isGiftRow)
                        drDetail["mFActualPrice"] = fun.GetPromotionPriceByConditon(SysVar.iStockID, iItemID, dQty, dPrice, dAprice, mfprzdm, ref iOut, ref dOutDiscount, ref iRule, ref sOutCode);

                    drDetail["mFPromType"] = iOut;
                    drDetail["code"] = sOutCode;
                    //会员价 
                    int iVIPID1 = Convert.ToInt32(drMaster["mVIP_ID"]);
                    decimal price1 = CommFunc.ConvertDBNullToDecimal(drDetail["mFPrice"]);
                    decimal actprice1 = CommFunc.ConvertDBNullToDecimal(drDetail["mFActualPrice"]);
                    decimal minDisCount = CommFunc.ConvertDBNullToDecimal(drDetail["minpfj"]);

                    // minpfj acts as the lowest allowed discount ratio: when the actual price
                    // falls below price times minpfj, it is raised back to that floor. For
                    // example, a floor of 0.7 on a price of 10 gives at least 7. Gift rows
                    // keep their zero price.
                    if (price1 != decimal.Zero && !isGiftRow)
                    {
                        if (actprice1/price1 < minDisCount  )
                        {
                            drDetail["mFDiscount"] = minDisCount;
                            drDetail["mFActualPrice"] = CommFunc.ConvertDBNullToDecimal(drDetail["mFPrice"]) * minDisCount;

                        }
                    }

                    // Lines with Fcompagesflag 3 end up with zero list and actual prices, whatever
                    // the promotion and floor steps set.
                    if (CommFunc.ConvertDBNullToInt32(drRow["Fcompagesflag"]) == 3)//组合商品
                    {
                        drDetail["mFPrice"] = 0;
                        drDetail["mFActualPrice"] = 0;
                    }

                    // Called once every price field of the new line is set, with the discount
                    // returned by the promotion lookup.
                    A_SetCaltRow(2, dOutDiscount);

                    txtSendKey.Text = "";
                    txtSendKey.Focus();
                    // For a group main item, each component listed for that product's przdm
                    // becomes a child line. Each child gets an indented name, its price and amount
                    // from the group table, promotion type 99, no discount amount, and sourceRowId
                    // set to the main line's rowId.
                    if (isGroup)//主商品录入组合商品
                    {
                        string groupStrSql = string.Format(@"
                    SELECT c.FItemID, c.FNumber, c.prtm, c.prmc, c.ggxh, u.UnitName, c.przdm,
                           b.quantity as  FQty, c.lsj, 1, b.price as  mFActualPrice ,b.amount as mFActualAmount
                    FROM corecmsgoodsdetailgroup b
                    JOIN ProductK c ON b.productsId = c.FItemID
                    JOIN ProductUnit u ON c.UnitID = u.FUnitID
                    WHERE b.mainGoodsId = {0}", drRow["przdm"]);

                        // If the group table has no components, no child lines are added.
                        DataTable groupQryDt = DataHelperLocal.GetDataTable(groupStrSql);

                        foreach (DataRow groupDr in groupQryDt.Rows)
                        {
                            DataRow drGroup = ((DataRowView)binDetail.AddNew()).Row;
                            drGroup["mEntryNO"] = binDetail.Count;
                            drGroup["mFItemID"] = groupDr["FItemID"];
                            drGroup["mFNumber"] = groupDr["FNumber"];
                            drGroup["mFCode"] = groupDr["prtm"];
                            drGroup["mFName"] = string.Format("　└─{0}", groupDr["prmc"]);
                            drGroup["ggxh"] = groupDr["ggxh"];
                            drGroup["mUnitName"] = groupDr["UnitName"];

                            drGroup["mFQty"] = groupDr["FQty"];
                            drGroup["mFPrice"] = groupDr["lsj"];
                            drGroup["mFActualPrice"] = groupDr["mFActualPrice"];
                            drGroup["mFDiscount"] = 1;

                            drGroup["mFActualAmount"] = Convert.ToDecimal(groupDr["mFActualAmount"]);
                            drGroup["mFAmount"] = Convert.ToDecimal(groupDr["mFActualAmount"]);
                            drGroup["mFDisAmount"] = 0;
                            drGroup["mFPromType"] = 99; //组合商品默认促销 
                            drGroup["rowId"] = Convert.ToInt64(SysFunction.GetBillNo());
                            drGroup["Mx_UpBz"] = false;
                            drGroup["sourceRowId"] = currentRowId;
                            drGroup["FPriceMode"] = CommFunc.ConvertDBNullToInt32(drRow["FPriceMode"]);
                            drGroup["mF_Przdm"] = groupDr["Przdm"];
                            binDetail.EndEdit();
                        }

                    }


                }

            }
            catch (Exception ex)
            {
                // Any failure is only reported. Lines already committed through EndEdit stay on
                // the bill.
                MessageBox.Show("应用程序异常！" + ex.Message, "系统消息");
            }

        }

    }
}
