/*
 * Collects payment for the sale passed in through dtMaster and dtSlaver, then saves it as a new
 * retail bill with its detail and payment rows. Load works out the totals and builds one button
 * per active pay type; Enter, a pay-type button or an F key each send an amount through A_SetPay.
 * A_SetPay runs the member, bank-card or mobile payment where one applies and adds a row to dtPay.
 * The first time dtPay covers the amount due, A_SaveData writes the bill, copies the saved fields
 * back to the sale window's header row and closes the form with OK.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BaseLib;
using ControlLib;
using Newtonsoft.Json;

namespace POS
{
    /// <summary>
    /// 结账：按付款方式收款（现金找零、会员储值、银行卡、支付宝/微信，可多种方式合并付款），
    /// 收齐后以新单号保存零售单 Pr_PosK、Pr_PosMx、Pr_PosPay
    /// </summary>
    public partial class frmSetBalance : BaseForm
    {
        /// <summary>
        /// Native bank-card terminal call: the request is a JSON string and the reply is written
        /// into the response buffer, which A_SetBankPay decodes as UTF-8.
        /// </summary>
        [DllImport("HuiyiCashierPos.dll", EntryPoint = "HYBankCashier", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int HYBankCashier(char[] request, byte[] response);

        /// <summary>单据表头（销售界面的 binMaster）</summary>
        public DataTable dtMaster;
        /// <summary>单据明细（销售界面的 binDetail）</summary>
        public DataTable dtSlaver;
        /// <summary>打印小票时是否打开钱箱（有现金收款）</summary>
        public bool isOpenCashBox = false;

        /// <summary>
        /// Member ID from the sale window; 0 means no member, and A_SetMemberPay then refuses
        /// member payment.
        /// </summary>
        int mVipID = 0;
        /// <summary>
        /// Pay index to preselect; when it is above 0 and matches a pay type, FormShowed pays the
        /// whole amount at once with that type.
        /// </summary>
        int mPayType = 0;
        DataTable dtPayType = null;   //付款方式
        DataTable dtPay = null;       //付款明细
        DataRow mPayRow = null;       //当前付款方式
        /// <summary>
        /// Bill number used for the saved bill and sent to every payment call, so the external
        /// transactions carry the same number.
        /// </summary>
        string mBillNo = "";
        DateTime mPayTime;
        decimal mAmount = 0;          //原价金额
        decimal mTotalAmount = 0;     //实际金额
        decimal mRealAmount = 0;      //应收金额（抹零后）

        /// <summary>
        /// dtMaster and dtSlaver must be assigned after construction and before the form is shown,
        /// since Load reads both.
        /// </summary>
        public frmSetBalance(int vipId, int payType)
        {
            mVipID = vipId;
            mPayType = payType;
            InitializeComponent();
        }

        private void frmSetBalance_Load(object sender, EventArgs e)
        {
            SysFunction sysF = new SysFunction();
            // A number already in the sale's header row is kept; only an empty one draws a new
            // number from GetBillNo.
            mBillNo = CommFunc.ConvertDBNullToString(dtMaster.Rows[0]["PBillNo"]);
            if (mBillNo == "") mBillNo = sysF.GetBillNo("POSDH", "Pr_PosK", "PBillNo");
            // The sale time is taken to the whole second: mobile payments are ordered with it and
            // refunds send it back as the original order time.
            mPayTime = DateTime.Now;
            mPayTime = mPayTime.AddTicks(-(mPayTime.Ticks % TimeSpan.TicksPerSecond));

            // Totals as the sale window counts them: lines of promotion type 99 (parts of a
            // composite good) are left out.
            mAmount = CommFunc.ConvertDBNullToDecimal(dtSlaver.Compute("sum(mFAmount)", "mFPromType <> 99"));
            // These two totals give the bill's discount (mAmount - mTotalAmount) when saving.
            mTotalAmount = CommFunc.ConvertDBNullToDecimal(dtSlaver.Compute("sum(mFActualAmount)", "mFPromType <> 99"));
            // The amount due comes from GetRealAmount; the gap to mTotalAmount is saved as
            // PReduceAmount.
            mRealAmount = sysF.GetRealAmount(mTotalAmount);

            // Button order and F-key numbering both follow this mpayid order, so F1 is row 0 of
            // dtPayType.
            dtPayType = DataHelperLocal.GetDataTable("SELECT mpayid, mpayindex, mpayname FROM PayTypeInfo WHERE isnull(FDeleted,0) = 0 ORDER BY mpayid");
            // Gives dtPay the Pr_PosPay columns plus an mpayname column for the grid's first
            // column; rows added by A_SetPay are this bill's payments.
            dtPay = DataHelperLocal.GetDataTable("SELECT *,'' as mpayname FROM Pr_PosPay WHERE MInterID = 0");
            binPay.DataSource = dtPay;

            int i = 0;
            foreach (DataRow dr in dtPayType.Rows)
            {
                KsButton btn = new KsButton();
                btn.Text = "F" + (i + 1).ToString();
                btn.ButtonText = CommFunc.ConvertDBNullToString(dr["mpayname"]);
                btn.Font = new Font("宋体", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                btn.Size = new Size(134, 48);
                // Three buttons per row, 138 px apart across and 52 px down; for i = 4 the button
                // sits in column 1, row 1, at (142, 56).
                btn.Location = new Point(4 + (i % 3) * 138, 4 + (i / 3) * 52);
                btn.TabStop = false;
                btn.Tag = dr;
                btn.Click += new EventHandler(btnPayType_Click);
                pnlPayType.Controls.Add(btn);
                // Only the first row whose mpayindex equals mPayType is taken; later matches are
                // ignored.
                if (mPayRow == null && CommFunc.ConvertDBNullToInt32(dr["mpayindex"]) == mPayType) mPayRow = dr;
                i++;
            }
            // Without a match the first pay type in mpayid order is current.
            if (mPayRow == null) mPayRow = dtPayType.Rows[0];
            lblPayType.Text = "付款方式：" + CommFunc.ConvertDBNullToString(mPayRow["mpayname"]);
            txtRealAmt.Text = mRealAmount.ToString("0.00");
            // Fills the paid and balance boxes and puts the whole amount due into txtAmount, so
            // Enter alone pays it all.
            A_CalPay();
        }

        /// <summary>
        /// Runs after the form is visible, so a payment started here shows its dialogs over this
        /// form.
        /// </summary>
        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtAmount.Focus();
            txtAmount.SelectAll();
            // A preselected pay type (F9 in the sale window: pay index 8) takes the whole amount
            // at once.
            if (mPayType > 0 && CommFunc.ConvertDBNullToInt32(mPayRow["mpayindex"]) == mPayType)
                DoOK();
        }

        //已付金额
        private decimal A_GetPayAmount()
        {
            // An empty dtPay sums to DBNull, which comes back as 0. POS_PayJe is the amount net of
            // change, so cash tendered above the balance does not count twice.
            return CommFunc.ConvertDBNullToDecimal(dtPay.Compute("sum(POS_PayJe)", ""));
        }

        //是否已收齐（退货单应收为负数）
        private bool A_IsPaid()
        {
            decimal dBalance = mRealAmount - A_GetPayAmount();
            // A bill needs at least one payment row, even when the amount due is 0. For 100.00 due
            // with 100.00 paid, the balance is 0 and the bill is paid; for a return of -50.00,
            // paying -50.00 leaves 0, which also counts.
            return dtPay.Rows.Count > 0 && (mRealAmount >= 0 ? dBalance <= 0 : dBalance >= 0);
        }

        /// <summary>
        /// Redraws the totals after every payment: the paid box shows tendered amounts
        /// (FPayAmount), while the balance uses POS_PayJe.
        /// </summary>
        private void A_CalPay()
        {
            decimal dPayAmount = A_GetPayAmount();
            // Change is only ever set on cash rows, so a positive sum means the last cash payment
            // overpaid.
            decimal dChange = CommFunc.ConvertDBNullToDecimal(dtPay.Compute("sum(FGiveBackAMT)", ""));
            txtPayAmt.Text = CommFunc.ConvertDBNullToDecimal(dtPay.Compute("sum(FPayAmount)", "")).ToString("0.00");
            if (dChange > 0)
            {
                lblBalance.Text = "找    零：";
                txtBalance.Text = dChange.ToString("0.00");
            }
            else
            {
                lblBalance.Text = "未付金额：";
                txtBalance.Text = (mRealAmount - dPayAmount).ToString("0.00");
            }
            // The next suggested amount is always the remaining balance, which is 0.00 once paid.
            txtAmount.Text = (mRealAmount - dPayAmount).ToString("0.00");
            txtAmount.SelectAll();
        }

        //确定：按当前付款方式付清未付金额
        public override void DoOK()
        {
            // Everything is paid but the bill could not be saved: saving is tried again without
            // taking another payment.
            if (A_IsPaid())
            {
                A_SaveData();
                return;
            }
            // Enter must cover the full remaining balance; smaller amounts go in through a
            // pay-type button.
            decimal dAmount = SysFunction.ConvertToDecimal(txtAmount.Text);
            if (dAmount < mRealAmount - A_GetPayAmount())
            {
                MessageBox.Show("付款金额不足，不能结帐！", "提示");
                txtAmount.Focus();
                txtAmount.SelectAll();
                return;
            }
            A_SetPay(dAmount);
        }

        //付款方式按钮：输入的金额按该方式付款（金额不足时为部分付款，其余用其它方式付）
        private void btnPayType_Click(object sender, EventArgs e)
        {
            // The button's Tag holds its PayTypeInfo row, set when the buttons were built in Load.
            A_SetPayType((DataRow)((Control)sender).Tag);
        }

        private void A_SetPayType(DataRow drPayType)
        {
            mPayRow = drPayType;
            lblPayType.Text = "付款方式：" + CommFunc.ConvertDBNullToString(mPayRow["mpayname"]);
            txtAmount.Focus();
            // Once the bill is paid, choosing a type only changes the label.
            if (A_IsPaid()) return;
            // A nonzero amount is paid at once with the new type, even when it is less than the
            // balance.
            decimal dAmount = SysFunction.ConvertToDecimal(txtAmount.Text);
            if (dAmount != 0) A_SetPay(dAmount);
        }

        /// <summary>
        /// 按当前付款方式收 dAmount：会员储值、银行卡、支付宝/微信先完成支付，成功后记入付款明细；
        /// 收齐后保存单据
        /// </summary>
        private bool A_SetPay(decimal dAmount)
        {
            int iPayIndex = CommFunc.ConvertDBNullToInt32(mPayRow["mpayindex"]);
            string sPayName = CommFunc.ConvertDBNullToString(mPayRow["mpayname"]);
            // For a return this balance is negative.
            decimal dBalance = mRealAmount - A_GetPayAmount();
            // Only these indexes make a payment call in the switch below; FormClosing checks the
            // same set.
            bool bOnline = iPayIndex == 1 || iPayIndex == 2 || iPayIndex == 8 || iPayIndex == 9 || iPayIndex == 13;
            if (bOnline && dAmount <= 0)
            {
                MessageBox.Show(sPayName + "的付款金额必须大于0！", "提示");
                return false;
            }
            // Only cash (pay index 0) may be more than what is still owed; the rest is change.
            if (iPayIndex != 0 && dAmount > dBalance)
            {
                MessageBox.Show(sPayName + "的付款金额不能大于未付金额！", "提示");
                return false;
            }

            // The SysVar payment fields are copied into the new row below, after the payment call
            // has run.
            SysClass.SetPayResultNull();
            bool bPaid = true;
            switch (iPayIndex)
            {
                case 1: bPaid = A_SetMemberPay(dAmount); break;
                case 2: bPaid = A_SetBankPay(dAmount); break;
                case 8:
                case 9:
                case 13: bPaid = A_SetMobilePay(dAmount, sPayName, iPayIndex); break;
            }
            // A failed or cancelled external payment adds no row, so the balance is unchanged and
            // the amount can be entered again.
            if (!bPaid)
            {
                txtAmount.Focus();
                txtAmount.SelectAll();
                return false;
            }

            decimal dChange = 0;
            // Change only arises for cash when the balance is not negative. For 30.00 owed and
            // 50.00 tendered: change 20.00, POS_PayJe 30.00, FPayAmount 50.00.
            if (iPayIndex == 0 && dBalance >= 0 && dAmount > dBalance) dChange = dAmount - dBalance;
            DataRow dr = dtPay.NewRow();
            dr["POS_PayID"] = mPayRow["mpayid"];
            dr["mpayname"] = sPayName;
            dr["POS_PayJe"] = dAmount - dChange;
            dr["FPayAmount"] = dAmount;
            dr["FPayIndex"] = iPayIndex;
            dr["FGiveBackAMT"] = dChange;
            dr["FGiveBackFlag"] = dChange > 0;
            // Only member payments carry the card number.
            dr["POS_CardNo"] = iPayIndex == 1 ? txtCardNo.Text : "";
            dr["POS_Space"] = "";
            // mPOS_Refno and mPOS_Trace are set by the bank and member paths above.
            dr["POS_Refno"] = SysVar.mPOS_Refno;
            dr["POS_Trace"] = SysVar.mPOS_Trace;
            dr["POS_POSID"] = SysVar.mPOS_POSID;
            dr["POS_CardType"] = SysVar.mPOS_CardType;
            dr["FVIP_SpareJeID"] = SysVar.mVIP_SpareJeID;
            dtPay.Rows.Add(dr);
            // Any cash payment makes the receipt printing open the cash box.
            if (iPayIndex == 0) isOpenCashBox = true;
            A_CalPay();

            // Saves as soon as one payment completes the bill; the caller learns of the save only
            // through DialogResult.
            if (A_IsPaid()) A_SaveData();
            return true;
        }

        #region 会员储值
        private bool A_SetMemberPay(decimal dAmount)
        {
            // vipId of 0 means the sale has no member.
            if (mVipID == 0)
            {
                MessageBox.Show("请先输入会员！", "提示");
                return false;
            }
            SysMemberService sms = new SysMemberService();
            // The member is read again from head office, so the balance checked here is current.
            DataTable dtVip = sms.GetMemberInfo(txtCardNo.Text, mVipID, 1, true);
            if (dtVip == null || dtVip.Rows.Count == 0)
            {
                MessageBox.Show("会员储值卡不存在！", "提示");
                return false;
            }
            decimal dSpareJe = CommFunc.ConvertDBNullToDecimal(dtVip.Rows[0]["mSpareJe"]);
            if (dSpareJe < dAmount)
            {
                MessageBox.Show("会员余额不足！当前余额：" + dSpareJe.ToString("0.00"), "提示");
                return false;
            }
            // Checked only after the balance test, so the password is not asked for when the funds
            // are short.
            if (!sms.CheckMemberPassword(mVipID)) return false;

            // Builds a one-row table from the parameters alone, with no FROM; that row is the
            // consumption record handed to SetMemberConsume. FAmount is this payment, FBillAmount
            // the whole bill.
            string sSql = @"Select @FUserID as FUserID,@FClassID as FClassID,@FStockID as FStockID,@FMemberID as FMemberID,@FAmount as FAmount,
                @FAmount as FRealAmount,@FAmountStr as FAmountStr,0 as FQty,0 as FRealQty,@FBillAmount as FBillAmount,@FPaymentID as FPaymentID,
                0 as FGoodsID,2 as FDataType,@FBillNo as FBillNo,@FLinkType as FLinkType,@FIdentify as FIdentify,@FPosClassID as FPosClassID,
                @FPosItemID as FPosItemID";
            SqlParameterList lstParameters = new SqlParameterList();
            lstParameters.Add("@FUserID", SqlDbType.Int, SysVar.iUserID);
            lstParameters.Add("@FClassID", SqlDbType.Int, SysVar.iClassID);
            lstParameters.Add("@FStockID", SqlDbType.Int, SysVar.iStockID);
            lstParameters.Add("@FMemberID", SqlDbType.Int, mVipID);
            lstParameters.Add("@FAmount", SqlDbType.Decimal, dAmount);
            // The new balance goes along encrypted, as the member's FAmountStr.
            lstParameters.Add("@FAmountStr", SqlDbType.VarChar, KSSecurity.Security.Encrypt((dSpareJe - dAmount).ToString()));
            lstParameters.Add("@FBillAmount", SqlDbType.Decimal, mRealAmount);
            lstParameters.Add("@FPaymentID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(mPayRow["mpayid"]));
            lstParameters.Add("@FBillNo", SqlDbType.VarChar, mBillNo);
            lstParameters.Add("@FLinkType", SqlDbType.Int, SysVar.mVIP_LinkType);
            lstParameters.Add("@FIdentify", SqlDbType.VarChar, SysVar.sFIdentify);
            lstParameters.Add("@FPosClassID", SqlDbType.Int, SysFunction.GetHeaQClassID(SysVar.iClassID));
            lstParameters.Add("@FPosItemID", SqlDbType.Int, SysVar.iClientPosID);
            DataSet ds = DataHelperLocal.GetDataSet(sSql, lstParameters.Get_List());

            // SetMemberConsume leaves the head-office transaction in SysVar.mVIP_SpareJeID and its
            // number in SysVar.mPOS_Refno; both go into the payment row for a later refund.
            if (sms.SetMemberConsume(ds) == 0)
            {
                MessageBox.Show("会员储值卡支付失败，请查明原因！", "提示");
                return false;
            }
            // The bill number becomes the payment row's POS_Trace.
            SysVar.mPOS_Trace = mBillNo;
            return true;
        }
        #endregion

        #region 银行卡
        /// <summary>
        /// The reply buffer is 4096 bytes, with padding after the JSON, so only the text from the
        /// first '{' to the first '}' is parsed. Without a '{', Substring gets -1 and throws, and
        /// null is returned.
        /// </summary>
        private Hashtable A_GetResponseList(string response)
        {
            try
            {
                int iStartPos = response.IndexOf('{');
                int iEndPos = response.IndexOf('}');
                return JsonConvert.DeserializeObject<Hashtable>(response.Substring(iStartPos, (iEndPos - iStartPos + 1)));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 银行卡在刷卡终端上消费（交易码 901，金额单位分）；终端的系统单号记为 POS_Refno，退货时原单退回
        /// </summary>
        private bool A_SetBankPay(decimal dAmount)
        {
            string JsonData = "";
            try
            {
                char[] request = new char[4096];
                byte[] response = new byte[4096];
                // Amount in fen, truncated to an int: 12.50 is sent as "1250".
                JsonData = "{\"tran_cd\":\"901\",\"tran_amt\":\"" + ((int)(dAmount * 100)).ToString() + "\",\"order_id\":\"" + mBillNo + "\"}";
                request = JsonData.ToCharArray();
                HYBankCashier(request, response);
                string JsonResult = System.Text.Encoding.UTF8.GetString(response);
                Hashtable strResponse = A_GetResponseList(JsonResult);
                if (strResponse == null)
                {
                    MessageBox.Show("银行卡支付失败。返回异常。");
                    return false;
                }
                // "00" is the only code taken as success; both outcomes are logged, with flag 1 or
                // 0.
                if (CommFunc.ConvertDBNullToString(strResponse["resp_cd"]) == "00")
                {
                    SysFunction.WriteServiceLog("1010", JsonData, JsonResult, 1);
                    // The terminal's order ID is kept for the payment row, so a later return can
                    // refer to this transaction.
                    SysVar.mPOS_Refno = CommFunc.ConvertDBNullToString(strResponse["sys_order_id"]);
                    SysVar.mPOS_Trace = mBillNo;
                    return true;
                }
                SysFunction.WriteServiceLog("1010", JsonData, JsonResult, 0);
                MessageBox.Show("银行卡支付失败。错误为：" + CommFunc.ConvertDBNullToString(strResponse["resp_msg"]));
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysFunction.WriteServiceLog("1", JsonData, ex.Message, 0);
                return false;
            }
        }
        #endregion

        //支付宝、微信：SysVar.mbPay_type 所选的支付接口
        private bool A_SetMobilePay(decimal dAmount, string sPayName, int iPayIndex)
        {
            // Without a payment interface the customer pays on a separate device and the payment
            // is only recorded.
            if (SysVar.mbPay_type == 0) return true;
            // The dialog gets the amount as text with two decimals, the whole-second pay time as
            // yyyyMMddHHmmss and the sale's detail lines.
            POS.MobilePay.frmMobilePay frm = new POS.MobilePay.frmMobilePay(sPayName, dAmount.ToString("0.00"), mBillNo, iPayIndex, mPayTime.ToString("yyyyMMddHHmmss"), dtSlaver);
            frm.Owner = this;
            // Only an OK result counts as paid; any other close leaves the bill unpaid.
            bool bRet = frm.ShowDialog() == DialogResult.OK;
            frm.Dispose();
            return bRet;
        }

        //会员积分：与退单时的积分返回（SysMemberService.SetMemberIntRef）条件相同
        private decimal A_SetMemberIntegral(ref int iIntegralFlag)
        {
            // Points are given only with a member, a network connection, integral flag 1 and link
            // type 3, 4 or 5.
            if (mVipID == 0 || !SysVar.NetState || SysVar.iFIntegralFlag != 1 ||
                !(SysVar.mVIP_LinkType == 3 || SysVar.mVIP_LinkType == 4 || SysVar.mVIP_LinkType == 5))
                return 0;
            // One point for each whole yuan the bill comes to.
            decimal dIntegral = Math.Floor(mRealAmount);
            if (dIntegral <= 0) return 0;
            SysFunction sysF = new SysFunction();
            iIntegralFlag = sysF.SetMemberInt_Amt(mVipID, txtCardNo.Text, mRealAmount, dIntegral, mRealAmount, mBillNo);
            // Points count only when SetMemberInt_Amt returns 1; its flag is saved on the bill
            // either way.
            return iIntegralFlag == 1 ? dIntegral : 0;
        }

        //保存零售单
        private void A_SaveData()
        {
            SysFunction sysF = new SysFunction();
            // The new bill's internal ID links the header, the detail rows and the payment rows.
            int iKInterID = sysF.GetMaxID("Pr_PosK", "KInterID");
            decimal dPayAmount = CommFunc.ConvertDBNullToDecimal(dtPay.Compute("sum(FPayAmount)", ""));
            decimal dChange = CommFunc.ConvertDBNullToDecimal(dtPay.Compute("sum(FGiveBackAMT)", ""));
            int iIntegralFlag = 0;
            // Points are booked with the member before the bill is written.
            decimal dIntegral = A_SetMemberIntegral(ref iIntegralFlag);

            // Copies of the screen's tables are saved, all rows as new ones; rows deleted on the
            // screen are dropped by AcceptChanges.
            DataTable dtK = dtMaster.Copy();
            dtK.AcceptChanges();
            DataRow drK = dtK.Rows[0];
            drK.SetAdded();
            drK["KInterID"] = iKInterID;
            drK["PBillNo"] = mBillNo;
            drK["PPOSDate"] = mPayTime.Date;
            drK["PPOSTime"] = mPayTime;
            drK["PAmount"] = mAmount;
            drK["PRealAmount"] = mRealAmount;
            // For 105.00 at original prices, 100.37 actual and 100.00 due: discount 4.63,
            // reduction 0.37.
            drK["PDisAmount"] = mAmount - mTotalAmount;
            drK["PReduceAmount"] = mTotalAmount - mRealAmount;
            drK["PPayAmount"] = dPayAmount;
            drK["PChangeAmount"] = dChange;
            // The first payment row's type becomes the bill's pay type.
            drK["mPayTypeID"] = dtPay.Rows[0]["POS_PayID"];
            drK["VIP_Integral"] = dIntegral;
            drK["FIntegralFlag"] = iIntegralFlag;
            // Stored balance is the member's known points plus those just given.
            if (SysVar.member != null) drK["pointBalance"] = SysVar.member.point + dIntegral;
            drK["K_UpBz"] = 0;

            DataTable dtMx = dtSlaver.Copy();
            dtMx.AcceptChanges();
            foreach (DataRow dr in dtMx.Rows)
            {
                dr.SetAdded();
                dr["MInterID"] = iKInterID;
                dr["Mx_UpBz"] = 0;
                // The receipt names the salesperson of each line.
                if (CommFunc.ConvertDBNullToInt32(dr["mFEmItemID"]) == 0) dr["mFEmItemID"] = drK["mywyID"];
            }
            // Set on dtPay itself before copying, so the grid's rows carry the bill ID as well.
            foreach (DataRow dr in dtPay.Rows)
                dr["MInterID"] = iKInterID;

            DataSet ds = new DataSet();
            // The table names are the keys of htSql, which tell SaveData the target table of each:
            // 1 header, 2 detail, 3 payments.
            dtK.TableName = "1";
            dtMx.TableName = "2";
            DataTable dtP = dtPay.Copy();
            dtP.TableName = "3";
            ds.Tables.Add(dtK);
            ds.Tables.Add(dtMx);
            ds.Tables.Add(dtP);
            Hashtable htSql = new Hashtable();
            htSql.Add("1", "select * from Pr_PosK");
            htSql.Add("2", "select * from Pr_PosMx");
            htSql.Add("3", "select * from Pr_PosPay");
            string sResult = DataHelperLocal.SaveData(ds, htSql);
            // An empty result means saved. On failure the form stays open with all payments
            // recorded, and DoOK retries the save.
            if (sResult != "")
            {
                MessageBox.Show("保存单据失败：" + sResult, "提示");
                return;
            }

            //回写销售界面的单据：单号、付款、找零
            DataRow drMaster = dtMaster.Rows[0];
            // Only these fields go back to the sale window's header; its other columns are left as
            // they were.
            foreach (string sField in new string[] { "KInterID", "PBillNo", "PPOSDate", "PPOSTime", "PAmount", "PRealAmount", "PDisAmount",
                "PReduceAmount", "PPayAmount", "PChangeAmount", "mPayTypeID", "VIP_Integral", "FIntegralFlag", "pointBalance" })
                drMaster[sField] = drK[sField];

            //班次单数
            SysClass sysc = new SysClass();
            sysc.setPosClassBillCount(SysVar.iClassID);
            // Shows the amount tendered and then the change on the customer display.
            sysc.SetLedShow(dPayAmount.ToString("0.00"), 2);
            sysc.SetLedShow(dChange.ToString("0.00"), 4);
            // Setting OK closes the modal form, and FormClosing lets it through.
            DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        //已有会员、银行卡、移动支付的付款时不能取消（钱已收）
        private void frmSetBalance_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing after a save is never blocked.
            if (DialogResult == DialogResult.OK) return;
            // Cash-only payments do not block cancelling; any row from the external pay indexes
            // does.
            if (dtPay != null && dtPay.Select("FPayIndex in (1,2,8,9,13)").Length > 0)
            {
                MessageBox.Show("已有会员储值、银行卡或移动支付的付款，不能取消结账！", "提示");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before txtAmount.
        /// </summary>
        private void frmSetBalance_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Keeps the Enter from reaching the focused text box.
                e.SuppressKeyPress = true;
                DoOK();
            }
            else if (e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F12 && e.KeyCode - Keys.F1 < dtPayType.Rows.Count)
            {
                // F3 picks row 2 of dtPayType; keys past the last pay type do nothing.
                A_SetPayType(dtPayType.Rows[e.KeyCode - Keys.F1]);
            }
        }
    }
}
