/*
 * Holds the point-of-sale program's process-wide settings and session state as public static
 * fields, with no methods of its own. Every piece of code that references SysVar reads and writes
 * the same copies, so a value set in one place, such as the logged-in user or a port setting, is
 * what every later reader sees. The static initializers run once, before the class is first used,
 * and that is when the defaults below and the DownLoadFile instance come into being. The payment
 * SDK fields start null, so they must be assigned before anything calls into them.
 */
using System.Drawing;
using System.Windows.Forms;
using LitJson;
using Model;
using TPaySDK;

namespace POS
{
    /// <summary>
    /// The class is not static but declares only static fields, so creating an instance would give
    /// an object that carries no state of its own.
    /// </summary>
    public class SysVar
    {

        public static string sVersion = "集团商业连锁前台系统 C8.11.1.3";

        /// <summary>
        /// This is a long because the value is about 20 billion, far above the int maximum of
        /// 2,147,483,647.
        /// </summary>
        public static long sPosVersion = 20210908001;

        public static string sWebServiceUrl = "http://203.0.113.10:6001";

        public static bool bWebServiceFlag = true;

        public static string sLocalCon = "";

        public static string sReportCon = "";

        public static int iUserID = 0;
        public static int iClientPosID = 0;

        public static string sFIdentify = "Dratenia";

        public static int POSTypeID = 0;
        public static string POSID = "38028818";

        public static int IPComPort = 3;

        public static uint IPComBaudRate = 9600;

        public static int IPComTimeOut = 60;

        public static int mFSignInPosDay = 0;

        public static string sUCode = "";

        public static string sUName = "";

        public static bool NetState = true;

        public static int iClassID = 0;

        public static string iClassBillNo = "";

 

        public static int iStockID = 0;

        public static int iCompID = 0;

        public static int iBalanceMode = 0;

        public static string iBalanceInfo = "21";

        public static int iScaleConvert = 1;

        public static int mFScaleSpPrice = 0;

        public static int mFScaleVipPrice = 0;

        public static int iPrDecimal = 2;

        public static int iCustShowSpec = 0;

        public static string sRmoServer = "";

        public static string sRmoConnPort = "";

        public static int iCashBoxID = 0;

        public static string sCashBoxPort = "LPT1";

        public static int iPrinPaperSpec = 0;

        public static int iPrinMode = 1;

        public static bool bReg = false;

        public static string sLedPortName = "";

        public static string sLedBaudRate = "";

        /// <summary>
        /// If encoded at one byte per character, these 16 characters give a 16-byte key, which is a
        /// valid AES key length.
        /// </summary>
        public static string AESKey = "1234567812345678";

        public static int iMyResult = 0;

        public static string sPosNumber = "01";

        #region//编辑框编辑状态
        //编辑控制 不可编辑底色
        public static Color sys_notEditColor = Color.Gainsboro;

        //编辑控制 可编辑底色
        public static Color sys_EditColor = Color.White;

        #endregion

        public static bool bUploadFlag = false;

        public static bool bMergedRowFlag = false;

        public static int bGetCouponID = 0;

        public static bool bRebateCvtFlag = false;

        public static int iMemberAddAmountID = 0;

        public static int iCodeBarVerify = 0;

        public static int mVIP_LinkType = 0;

        public static int mVIP_LocaType = 0;

        public static bool iDepositFlag = false;

        public static bool iSaveLogFlag = false;

        //输入单号名称显示方式
        public static bool bLookNameFlag = true;

        public static string sGetPriceLog = "";

        public static int iDcPointQty = 0;

        public static int iSelEmpType = 0;

        public static int iCardReaderID = 0;

        public static int iGetVipPhone = 0;

        public static int iFReduceType = 0;

        public static int iFIntegralFlag = 0;

        public static bool iFMallBillFlag = false;

        public static int iFSelLgType = 0;

        public static int iFSelPayType = 0;

        public static int iFSendPayAmt = 0;

        public static bool iFMallPrinFlag = false;

        public static int iFBillPrintPcs = 0;

        public static bool bUpUserLogFlag = false;

        public static bool bGoodsImgFlag = false;

        public static bool bGetLargessKey = false;

        /// <summary>
        /// 界面样式，1，白底蓝字，2，黑底白字
        /// </summary>
        public static int sSysStyle = 1;

        /// <summary>
        /// 上传模式 0：表示全新上传 1，表示增量 2，表示绝对价
        /// </summary>
        public static int mUpdataType = 0;

        /// <summary>
        /// 上传数量   0 表示全部   >0 表示单据数量
        /// </summary>
        public static int mUpdataQty = 100;

        //是否退货需扫描小票条码
        public static bool mFRefundPosFlag = false;
        /// <summary>
        /// 大码单位换算方式  1，0.1，2，0.01，3，0.001
        /// </summary>
        public static int iDcPointQtyUn = 0;


        //当前登录用户门店ID
        public static  int userStoreId = 0;
        //当前登录用户门店名称
        public static string storeName = "";
        //当前登录用户姓名
        public static string userName = "";
        //当前登录用户权限
        public static Model.UserRights userRights = new Model.UserRights();
        //当前终端号
        public static string terminalId = "";
        //当前商家号
        public static string merchantCode = "";


        /// <summary>
        /// This field has no initializer, so it is null until some code assigns it, and any member
        /// access before then throws NullReferenceException.
        /// </summary>
        public static Model.CoreCmsUser member;
        /// <summary>
        /// Like member, this string starts null rather than empty.
        /// </summary>
        public static string sVerification;

        public static string PAStoreId = "";

        public static int hasPushToNc = 0;

        /// <summary>
        /// With no initializer, this field starts at 0.
        /// </summary>
        public static int financeID;

        #region 柏联支付
        public static int mbPay_type = 0;
        public static string mbPay_storeid = "YOUR_STORE_ID";
        public static string mbPay_appid = "YOUR_APP_ID";
        public static string mbPay_appkey = "YOUR_APP_KEY";
        public static string mbPay_shopid = "1001";
        //接口实例化
        public static TPay pay = null;
        #endregion

        #region  // 柏联支付2.0
        public static string mbPay_endor_sn = "YOUR_VENDOR_SN";
        public static string mbPay_vendor_key = "YOUR_VENDOR_KEY";
        public static string mbPay_activate_code = "YOUR_ACTIVATE_CODE";
        
        /// <summary>
        /// This field starts null, like pay in the region above, and stays that way until an
        /// instance is assigned to it.
        /// </summary>
        public static TPay2 pay2 = null;
        #endregion

        #region 通联支付
        public static string mFPay_XJL_Code = "YOUR_VENDOR_SN";
        public static string mFPay_XJL_Key = "YOUR_VENDOR_KEY";
        /// <summary>
        /// XPay and XPay2 both start null and are independent fields, so setting one leaves the
        /// other null.
        /// </summary>
        public static XPaySDK XPay = null;
        public static XPaySDK2 XPay2 = null;
        #endregion

        /// <summary>
        /// This field also starts null until it is assigned.
        /// </summary>
        public static WoSai_WebPay pay_web = null;

        public static string mbPay_WebAPI_Http = "https://api.shouqianba.com";

        /// <summary>
        /// Unlike the payment objects, this instance is created by the static initializer, so it
        /// already exists the first time SysVar is accessed.
        /// </summary>
        public static DownLoadFile dlf = new DownLoadFile();



        /// <summary>
        /// These card-payment fields start as empty strings rather than null, so string operations
        /// on them do not throw before they are filled in.
        /// </summary>
        public static string mPOS_Refno = "";
        public static string mPOS_Trace = "";
        public static string mPOS_POSID = "";
        public static string mPOS_CardType = "";
        public static int mPOS_PayIndex = 8;

        public static int mVIP_SpareJeID = 0;


        public static int iVipPrice_Base = 1;

        public static int iVipPrice_Prom = 1;

        public static int iVipPrice_TDis = 1;


        /// <summary>
        /// The array has 200 elements, all zero at start, so the valid indexes run from 0 to 199.
        /// Index 200 or above throws IndexOutOfRangeException.
        /// </summary>
        public static short[] aLargess_Type = new short[200]; //赠送出科目

    }
}
