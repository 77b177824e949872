/*
 * Helpers for a point-of-sale client: bill and serial numbers, null-tolerant conversions, amount
 * rounding, EAN-13 checks, operation and payment logs, a day-count licence check, new mall order
 * alerts and, at greatest length, unit-price promotions. Most methods build SQL text and run it
 * either on the local database through DataHelperLocal or on the head-office side through
 * RmoWebService. Shared settings such as store, user, member and rounding modes come from SysVar.
 * Promotions come from typed SalesPromotion rows and from corecmspromotion rows whose conditions
 * and results are JSON. SetVerification must fill SysVar.sVerification before the verification
 * readers run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using Yitter.IdGenerator;
using System.Threading.Tasks;
using Model;
using Newtonsoft.Json;
namespace POS
{
    /// <summary>
    /// Has no fields. Instance and static methods alike keep their state in SysVar and the
    /// databases, so creating an instance only gives access to the instance methods.
    /// </summary>
    public class SysFunction
    {
        /// <summary>
        /// 获得当前流水号
        /// </summary>
        /// <param name="hbillName">单据名称</param>
        /// <param name="htbname">单号表名</param>
        /// <param name="hfieldname">单号字段</param>
        /// <returns>当前流水号</returns>
        public string GetBillNo(string hbillName, string htbname, string hfieldname)
        {
            // Joins the POS client number and the next ID from the Yitter generator as text, with
            // no padding: client 3 and ID 456 give "3456", so the length varies with the client
            // number.
            return SysVar.iClientPosID.ToString() + YitIdHelper.NextId().ToString();
        }

        /// <summary>
        /// 获得当前流水号
        /// </summary>
        /// <returns>当前流水号</returns>
        public static string GetBillNo()
        {
            // Builds the same form as the overload with arguments, client number then next
            // generator ID, from the same static YitIdHelper.
            return SysVar.iClientPosID.ToString() + YitIdHelper.NextId().ToString();
        }
        /// <summary>
        /// Returns whole seconds since the Unix epoch in UTC as decimal text. Convert.ToInt64
        /// rounds the fractional seconds to the nearest whole second instead of cutting them off,
        /// so 99.6 seconds past a mark gives 100.
        /// </summary>
        public static string GetTimeStamp()
        {
            return (Convert.ToInt64((DateTime.UtcNow -
                (new DateTime(1970, 1, 1, 0, 0, 0, 0))).TotalSeconds)).ToString();
        }
        /// <summary>    
        /// 获取系统声音WAV    
        /// </summary>    
        [System.Runtime.InteropServices.DllImportAttribute("winmm.dll")]
        public static extern bool PlaySound(string pszSound, int hmod, int fdwSound);

        /// <summary>
        /// 取小数位数
        /// </summary>
        /// <param name="decimalV">小数</param>
        /// <returns>小数位</returns>
        public static int GetNumberOfDecimalPlaces(double decimalV)
        {
            // Counts digits after the decimal point from the double's default text. It handles
            // both plain text such as "1.25" and exponent text such as "1.5E-07".
            int number = 0;
            // With RemoveEmptyEntries, a plain fraction splits into two parts. An integer, or an
            // exponent value printed without a point, gives one part.
            string[] splits = decimalV.ToString().Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            // Only a plain fraction takes this branch. "1.5E-07" splits into "1" and "5E-07" but
            // goes to the else branch because of the E.
            if (splits.Length == 2 && splits[1].Length > 0 && !splits[1].ToUpper().Contains("E"))
            {
                // Steps i back from the last fractional digit over trailing zeros; the count is
                // the index of the last nonzero digit plus one. For "1.25", i stays at 1 and the
                // result is 2; if every fractional digit were zero, i ends at -1 and the count is
                // 0.
                int i = splits[1].Length - 1;
                while (splits[1][i] == '0' && i-- > 0) ;
                number = i + 1;
            }
            else
            {
                // Splitting on '-' separates a negative exponent, so "1.5E-07" gives "1.5E" and
                // "07". A plain integer or a positive exponent yields one part here, because
                // RemoveEmptyEntries drops the empty text before a leading minus.
                splits = decimalV.ToString().Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (splits.Length == 2 && splits[1].Length > 0)
                {
                    // A negative exponent contributes its magnitude: "07" parses to 7 places.
                    number = int.Parse(splits[1]);
                }
                // Drops the last character of the mantissa, the E, so "1.5E" becomes "1.5". For an
                // integer such as "5" this leaves an empty string, which adds nothing below.
                string decimal_ = splits[0].Substring(0, splits[0].Length - 1);
                splits = decimal_.Split(new char[] { '.' });
                // Adds the mantissa's own fractional digits, again ignoring trailing zeros:
                // "1.5E-07" gives 7 + 1 = 8, matching 0.00000015.
                if (splits.Length == 2 && splits[1].Length > 0)
                {
                    int i = splits[1].Length - 1;
                    while (splits[1][i] == '0' && i-- > 0) ;
                    number = number + i + 1;
                }
            }
            return number;
        }

        /// <summary>
        /// Rejects a quantity whose decimal places exceed SysVar.iDcPointQtyUn, but only for price
        /// type 0. With a limit of 2, 1.235 has 3 places and fails while 1.23 passes. Any other
        /// price type always passes.
        /// </summary>
        public static bool VerifyQtyScale(double mQty, int FPriceType) 
        {
            //FPriceType 计量方式 0 计重方式  1 一口价方式
            //判断小数位数是否符合设置
            int iNumber = GetNumberOfDecimalPlaces(mQty);
            if (FPriceType == 0 && iNumber > SysVar.iDcPointQtyUn) 
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Adds "[" unless the input starts with one and "]" unless it ends with one, checking each
        /// end on its own. {"a":1} becomes [{"a":1}] and "[x" becomes "[x]". The input must be at
        /// least one character long, since Substring(0, 1) throws on an empty string.
        /// </summary>
        public static string GetValidJson(string json)
        {
            string result = "";
            if (json.Substring(0, 1) != "[")
                result = "[" + json;
            else
                result = json;
            if (json.Substring(json.Length - 1, 1) != "]")
                result += "]";
            return result;
        }


        /// <summary>
        /// Builds a payment client serial from the bill number followed by the seconds timestamp,
        /// capped at 32 characters.
        /// </summary>
        public static string GetMobilePayClientSn(string sBillNo)
        {
            //单据号  +  秒时间戳
            string result = sBillNo + SysFunction.GetTimeStamp();
            // Keeps the rightmost 32 characters, so the changing timestamp survives. A
            // 25-character bill number plus a 10-digit timestamp is 35 long and loses the bill
            // number's first 3 characters.
            if (result.Length > 32)
            {
                result = result.Substring(result.Length - 32);
            }
            return result;
        }


        /// <summary>
        ///  总部端取单号
        /// </summary>
        /// <param name="sBillName">单据名称，对应Pr_BillNumber表ItemName字段</param>
        /// <param name="sTableName">单表名</param>
        /// <param name="sFieldName">单号字段</param>
        /// <returns>当前流水号</returns>
        public static string GetBillNo_Rmo(string sBillName, string sTableName, string sFieldName)
        {
            // Asks the head office for the next number from pr_GetBillNumber and falls back to the
            // seconds timestamp whenever it gets none.
            try
            {
                string sSql = "";
                // Each name goes inside a T-SQL string literal, with single quotes doubled and
                // null turned into an empty string. The batch returns a single column, FBillNo,
                // which is '0001' when the procedure leaves its output parameter NULL.
                sSql = "declare @ERESULT VARCHAR(100), @mResult varchar(30), @RC int EXEC @RC =.[dbo].[pr_GetBillNumber] '" + (sBillName ?? "").Replace("'", "''") + "', '" + (sTableName ?? "").Replace("'", "''") + "', '" + (sFieldName ?? "").Replace("'", "''") + "',@mResult  OUTPUT  DECLARE @mNumber nvarchar(100) SELECT isnull(CONVERT(nvarchar, @mResult), '0001') as FBillNo";
                DataTable dtBillNo = RmoWebService.GetPosDataTableBySql(sSql);
                // A null table from the remote call gives the timestamp instead of a bill number.
                if (dtBillNo == null)
                    return GetTimeStamp();
                if (dtBillNo.Rows.Count > 0)
                    return CommFunc.ConvertDBNullToString(dtBillNo.Rows[0]["FBillNo"]);
                return GetTimeStamp();
            }
            catch
            {
                // Any exception also yields the timestamp, so the method itself never throws.
                return GetTimeStamp();
            }
        }
        /// <summary>
        /// 本方法用于返回可以只显示分页后的数据记录的sql语句
        /// </summary>
        /// <param name="sPrimary">进行top n select查询的主键, 如id</param>
        /// <param name="sFieldList">要显示的字段列表，如id, title, content</param>
        /// <param name="sql">生成冀录集的SQL语句</param>
        /// <returns>指定页的记录集，与查询语句。</returns>
        public static string GetPageSQL(string sPrimary, string sFieldList, string sql)
        {
            // Returns a T-SQL batch that pages the rows of sql. It uses @PageIndex and @PageSize
            // without declaring them, so whoever runs the text must declare and set both. sql must
            // be the FROM part with any WHERE, since {2} follows Count({0}) and the field list
            // directly. Rows are numbered by sPrimary from 1 and the page index is zero-based:
            // index 2 with size 20 gives rows 41 to 60. A page size of 0 becomes 2, and each row
            // carries the total in FRowCount.
            return string.Format(@"Declare @RowCount int 
                    Declare @StartRecord int
                    Declare @EndRecord int 
                    if (@PageSize = 0) Set @PageSize = 2
                    set @StartRecord = @PageIndex*@PageSize
                    set @EndRecord = @StartRecord + @PageSize
                    Select @RowCount=Count({0}) {2}
                    select *,@RowCount as FRowCount from (select row_number() over (order by {0}) as FRowId,
                    {1} {2}) as t where FRowId > @StartRecord and FRowId <= @EndRecord", sPrimary, sFieldList, sql);
        }

        /// <summary>
        /// 转化为String
        /// </summary>
        /// <param name="obj">object类型数据</param>
        /// <returns></returns>
        public static string ConvertToString(object obj)
        {
            // Null and DBNull both become an empty string. Anything else goes through
            // Convert.ToString, so numbers use the current culture's format.
            if (obj == null)
                return "";
            else if (obj == DBNull.Value)
                return "";
            else
                return Convert.ToString(obj);            
        }


        public static decimal ConvertToDecimal(object obj)
        {
            // Null and DBNull become 0 before CommFunc.ConvertDBNullToDecimal sees the value.
            if (obj == null)
                return 0;
            else if (obj == DBNull.Value)
                return 0;
            else
                return CommFunc.ConvertDBNullToDecimal(obj);
        }

        /// <summary>
        /// 由于Convert.ToInt32方法在转换空字符串时 会出现异常的问题，为了在转换时 使转后的数值为0的情形。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int ConvertToInt(object obj)
        {
            // The result starts at 0 and stays 0 for null, DBNull, blank text and any text
            // Int32.TryParse rejects, such as "12.5" or a value outside the int range; "42" gives
            // 42.
            int iRes = 0;
            try
            {
                // DBNull is tested first. The null test beside it keeps obj.ToString() from
                // running on a null reference.
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    iRes = 0;
                }
                else
                {
                    if (obj.ToString().Trim().Length > 0)
                    {
                        Int32.TryParse(obj.ToString(), out iRes);
                    }
                }
                return iRes;
            }
            catch
            {
                return iRes; 
            }
        }
        
            
        /// <summary>
        /// 获得最大自动编码
        /// </summary>
        public int GetMaxID(string htbname, string hfieldname)
        {
            // One batch keeps a per-table counter in AutoID and returns the next ID. It adds a row
            // for the table name with FLastID 0 if none exists, then compares the largest value
            // already in the table's ID column with FLastID. If the table holds more, the counter
            // jumps to that maximum plus one; otherwise it goes up by one. A table maximum of 57
            // with FLastID 40 returns 58; with FLastID 60 it returns 61.
            string sql = string.Format(@"Declare @msql varchar(5000)
                        Declare @mMaxID int
                        if not exists(Select * from AutoID where FName = '{0}')
                        begin Insert into AutoID(FName,FLastID) values('{0}',0) end
                        Declare @mUseMaxID int Declare @mTmpMaxID int 
                        Select @mUseMaxID = isnull(max({1}),0) from {0}
                        Select @mTmpMaxID = IsNull(FLastID,0) from AutoID where FName = '{0}'
                        if (@mUseMaxID > @mTmpMaxID) 
                        begin 
	                        Update AutoID set FLastID = @mUseMaxID+1 where FName = '{0}'
                        end else begin 
	                        Update AutoID set FLastID = isnull(FLastID,0)+1 where FName = '{0}'
                        end
                        Select FLastID from AutoID where FName = '{0}'", htbname, hfieldname);
            // Runs on the local database. With no row the method returns 0, which callers see in
            // place of an ID.
            DataTable dtId = DataHelperLocal.GetDataTable(sql);
            if (dtId.Rows.Count > 0)
                return Convert.ToInt32(dtId.Rows[0]["FLastID"]);
            else
                return 0;
        }

        /// <summary>
        /// 获得最大自动编码
        /// </summary>
        public static int GetRmoMaxID(string strTablename, string strFieldname)
        {
            // Runs the same counter batch as GetMaxID but through RmoWebService, so it moves the
            // AutoID counter on the head-office side and not on the local database.
            string sSql = string.Format(@"Declare @msql varchar(5000)
                        Declare @mMaxID int
                        if not exists(Select * from AutoID where FName = '{0}')
                        begin Insert into AutoID(FName,FLastID) values('{0}',0) end
                        Declare @mUseMaxID int Declare @mTmpMaxID int 
                        Select @mUseMaxID = isnull(max({1}),0) from {0}
                        Select @mTmpMaxID = IsNull(FLastID,0) from AutoID where FName = '{0}'
                        if (@mUseMaxID > @mTmpMaxID) 
                        begin 
	                        Update AutoID set FLastID = @mUseMaxID+1 where FName = '{0}'
                        end else begin 
	                        Update AutoID set FLastID = isnull(FLastID,0)+1 where FName = '{0}'
                        end
                        Select FLastID from AutoID where FName = '{0}'", strTablename, strFieldname);
            DataTable dtId = RmoWebService.GetPosDataTableBySql(sSql);
            // A null table from the remote call returns 0, the same value as an empty result.
            if (dtId == null)
                return 0;
            if (dtId.Rows.Count > 0)
                return Convert.ToInt32(dtId.Rows[0]["FLastID"]);
            else
                return 0;
        } 

        /// <summary>
        /// 获得小类对应的大类ID
        /// </summary>
        /// <returns></returns>
        public static int GetHeaQClassID(int mClassID)
        {
            // Reads FHeaQ_InterID for the class whose KInterID is mClassID from the local
            // Pr_PosClass table. SetMemberInt_Amt sends this value as FPosClassID. An unknown
            // class gives 0.
            string sql = string.Format(@"SELECT FHeaQ_InterID FROM Pr_PosClass WHERE (KInterID = {0})", mClassID);
            DataTable dtBillNo = DataHelperLocal.GetDataTable(sql);
            if (dtBillNo.Rows.Count > 0)
                return CommFunc.ConvertDBNullToInt32(dtBillNo.Rows[0]["FHeaQ_InterID"]);
            return 0;
        }

        /// <summary>
        /// 获得小类对应的当前流水号
        /// </summary>
        /// <returns>小类对应的当前流水号</returns>
        public static string GetClassBillNo(int mClassID)
        {
            // Returns the class's ClassBillNo text, or an empty string when the class is not
            // found. A NULL column value also comes back as an empty string, through DBNull's
            // ToString.
            string sql = string.Format(@"SELECT ClassBillNo FROM Pr_PosClass WHERE (KInterID = {0})", mClassID);
            DataTable dtBillNo = DataHelperLocal.GetDataTable(sql);
            if (dtBillNo.Rows.Count > 0)
                return dtBillNo.Rows[0]["ClassBillNo"].ToString();
            return "";
        }

        /// <summary>
        /// 判断买满足赠送促销计量商品，是否退换货，如果是退货的则返回true，反之则false
        /// </summary>
        /// <returns></returns>
        public bool GetPriceRecover(DataRow dr) 
        {
            // Reads the line's item, quantity, list price and actual price, then checks two kinds
            // of active SalesPromotion rows for this store whose promoted price equals the line's
            // actual price. If either matches, mFActualPrice is set back to mFPrice in the row
            // passed in, and true is returned.
            bool iRes = false;
            int iFItemID = CommFunc.ConvertDBNullToInt32(dr["mFItemID"]);
            decimal dQty = CommFunc.ConvertDBNullToDecimal(dr["mFQty"]);
            decimal dTrdPrice = CommFunc.ConvertDBNullToDecimal(dr["mFPrice"]);
            decimal dActualdPrice = CommFunc.ConvertDBNullToDecimal(dr["mFActualPrice"]);
           
            //查询是否满足进数量满足促俏单  
            string sql = "select * from SalesPromotion where (mState = 1) and mTime_Begin <= GetDate() and mTime_End >= GetDate() and mFItemID =" + iFItemID.ToString() + " and mStID =" + SysVar.iStockID.ToString() + " and mSPtype = 2 and mSp_Qty <= " + dQty.ToString() + " and mSp_Price = " + dActualdPrice.ToString() + " Order by MEntryID Desc";
            // Type 2 matches when the line quantity is at least mSp_Qty.
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0) 
            {
                dr["mFActualPrice"] = dTrdPrice;
                iRes = true;
            }

            //查询是否满足进数量满足促俏单  
            sql = "select * from SalesPromotion where (mState = 1) and mTime_Begin <= GetDate() and mTime_End >= GetDate() and mFItemID =" + iFItemID.ToString() + " and mStID =" + SysVar.iStockID.ToString() + " and mSPtype = 1 and mSp_Qty = " + dQty.ToString() + " and mSp_Price = " + dActualdPrice.ToString() + " Order by MEntryID Desc";
            // Type 1 needs the quantity to equal mSp_Qty exactly. Both queries always run, so a
            // row already matched by the first is set again to the same value.
            dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                dr["mFActualPrice"] = dTrdPrice;
                iRes = true;
            }

            return iRes;
        }

        /// <summary>
        /// 获得指定单品在当前门店 参与单品促销后的价格
        /// </summary>
        /// <param name="hFItemID">单品内码</param>
        /// <param name="hPrice">单价</param>
        /// <param name="mPromType">是否执行促销活动</param>
        /// <returns>执行单品促销后的价格</returns>
        public decimal GetSpPrice(int hStockID, int hFItemID, decimal hQty, decimal hPrice, decimal dActualdPrice, ref int mPromType)
        {
            // Starts from the actual price and applies five SalesPromotion checks in a fixed
            // order. Each check replaces the price only when its result is lower, so the method
            // returns the lowest of the actual price and the prices found. mPromType ends as the
            // code of the last check that lowered the price, and keeps the caller's value if none
            // did. Every lowering is appended to SysVar.sGetPriceLog, and each check reads only
            // the newest row by MEntryID.
            decimal dInPrice = dActualdPrice;
            decimal dNowPrice = 0;
            //查询全场折扣促销
            string sql = "select * from SalesPromotion where (mState = 1) and mTime_Begin <= GetDate() and mTime_End >= GetDate() and mStID =" + hStockID.ToString() + " and mSPtype = 10 Order by MEntryID Desc";
            // Type 10 covers the whole store. Its mSp_Price is a rate applied to the list price
            // hPrice, not a price: list price 10 at rate 0.9 gives 9, which beats an actual price
            // of 10 and sets code 110.
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0) 
            {
                DataRow drPitem = dtPitem.Rows[0];
                dNowPrice = CommFunc.ConvertDBNullToDecimal(drPitem["mSp_Price"]);
                if (hPrice * dNowPrice < dInPrice)
                {
                    dInPrice = hPrice * dNowPrice; mPromType = 110;
                    SysVar.sGetPriceLog += "\r\n执行全场折扣促销后单价：" + dInPrice.ToString();
                }
            }

            //查询特价促销
            sql = "select * from SalesPromotion where (mState = 1) and mTime_Begin <= GetDate() and mTime_End >= GetDate() and mFItemID =" + hFItemID.ToString() + " and mStID =" + hStockID.ToString() + " and (mSPtype = 0 or mSPtype = 6) Order by MEntryID Desc";
            // Types 0 and 6 are fixed prices for the item. Continuing the example, a price of 8.5
            // beats 9 and sets code 100.
            dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                DataRow drPitem = dtPitem.Rows[0];
                if (CommFunc.ConvertDBNullToDecimal(drPitem["mSp_Price"]) < dInPrice)
                {
                    dInPrice = CommFunc.ConvertDBNullToDecimal(drPitem["mSp_Price"]);
                    mPromType = 100;
                    SysVar.sGetPriceLog += "\r\n执行商品特价促销后单价：" + dInPrice.ToString();
                }
            }

            //查询该单品是否有计量限量购买促销   
            sql = "select * from SalesPromotion where (mState = 1) and mTime_Begin <= GetDate() and mTime_End >= GetDate() and mFItemID =" + hFItemID.ToString() + " and mStID =" + hStockID.ToString() + " and mSPtype = 1 and mSp_Qty = " + hQty.ToString() + " Order by MEntryID Desc";
            // Type 1 needs the quantity to equal mSp_Qty exactly, and sets code 101 when its price
            // is lower.
            dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                DataRow drPitem = dtPitem.Rows[0];
                if (CommFunc.ConvertDBNullToDecimal(drPitem["mSp_Price"]) < dInPrice)
                {
                    dInPrice = CommFunc.ConvertDBNullToDecimal(drPitem["mSp_Price"]);
                    mPromType = 101;
                    SysVar.sGetPriceLog += "\r\n执行限量购买特价后单价：" + dInPrice.ToString();
                }
            }

            //查询是否满足进数量满足促俏单 （数量优惠）
            sql = "select * from SalesPromotion where (mState = 1) and mTime_Begin <= GetDate() and mTime_End >= GetDate() and mFItemID =" + hFItemID.ToString() + " and mStID =" + hStockID.ToString() + " and mSPtype = 2 and mSp_Qty <= " + hQty.ToString() + " Order by MEntryID Desc";
            // Type 2 applies from mSp_Qty upward: a row with mSp_Qty 5 covers quantities 5, 6 and
            // beyond, and sets code 102 when its price is lower.
            dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                DataRow drPitem = dtPitem.Rows[0];
                if (CommFunc.ConvertDBNullToDecimal(drPitem["mSp_Price"]) < dInPrice)
                {
                    dInPrice = CommFunc.ConvertDBNullToDecimal(drPitem["mSp_Price"]);
                    mPromType = 102;
                    SysVar.sGetPriceLog += "\r\n执行量大特价促销后单价：" + dInPrice.ToString();
                }
            }

            //查询定时折扣促销
            sql = @"select * from SalesPromotion where (mState = 1) and (mSp_Qty = 0 or mSp_Qty = 2) 
                and CONVERT(varchar(10),mTime_Begin,120) <= CONVERT(varchar(10),GetDate(),120)
                and CONVERT(varchar(10),mTime_End,120) >= CONVERT(varchar(10),GetDate(),120)
                and CONVERT(varchar(8),mTime_Begin,108) <= CONVERT(varchar(8),GetDate(),108) 
                and CONVERT(varchar(8),mTime_End,108) >= CONVERT(varchar(8),GetDate(),108)  
                and mFItemID =" + hFItemID.ToString() + " and mStID =" + hStockID.ToString() + " and mSPtype = 11 Order by MEntryID Desc";
            // Type 11 is a timed rate on the list price, limited to mSp_Qty 0 or 2. Date parts
            // (style 120) and times of day (style 108) are compared separately, so a row from
            // 09:00 to 11:00 over several days applies inside that window on each of those days.
            // It sets code 111 when lower.
            dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                DataRow drPitem = dtPitem.Rows[0];
                dNowPrice = CommFunc.ConvertDBNullToDecimal(drPitem["mSp_Price"]);
                if (hPrice * dNowPrice < dInPrice)
                {
                    dInPrice = hPrice * dNowPrice; mPromType = 111;
                    SysVar.sGetPriceLog += "\r\n执行定时折扣促销后单价：" + dInPrice.ToString();
                }
            }

            // In the running example the result is 8.5 with mPromType 100.
            return dInPrice;
        }

        /// <summary>
        /// 获得指定单品 商品促销后的价格
        /// </summary>
        /// <param name="hFItemID">单品内码</param>
        /// <param name="hPrice">单价</param>
        /// <param name="mPromType">是否执行促销活动</param>
        /// <returns>执行单品促销后的价格</returns>
        public decimal GetPromotionPrice(int hStockID, int hFItemID, decimal hQty, decimal hPrice, decimal dActualdPrice,int przdm, ref int mPromType)
        {
            // Returns dActualdPrice unchanged when no promotion matches, and mPromType then keeps
            // the caller's value.
            decimal dInPrice = dActualdPrice;
            decimal dNowPrice = 0;
            // Reads enabled, undeleted, currently active type-1 promotions whose storeScope text
            // contains the user's store ID or equals '[all]', in ascending sort order.
            string sql = "select * from corecmspromotion where (type = 1) and startTime <= GetDate() and endTime  >= GetDate() and isEnable =1 " +
                    " and isdel = 0 and (storeScope like '%" + SysVar.userStoreId.ToString() + "%' or storeScope='[all]') Order by sort Asc";
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                List<ConditonParam> addGoodsResult = new List<ConditonParam>();
                DataRow drPitem = dtPitem.Rows[0];              
               
                // Promotions are tried in sort order and each condition on its own, so one
                // matching condition is enough here, whatever conditionalType the row holds.
                for (int i = 0; i < dtPitem.Rows.Count; i++)
                {
                    string conditions = dtPitem.Rows[i]["conditions"].ToString();                 
                    // conditions is a JSON array of code and parameters pairs. Each parameters
                    // value is itself JSON text and is deserialized again for each condition.
                    List<PromotionCondition> listConditions = JsonConvert.DeserializeObject<List<PromotionCondition>>(conditions);                                                           
                    foreach (var item in listConditions)
                    {
                        bool isEq = false;
                        // GOODS_ALL matches every item.
                        if (item.code.Equals("GOODS_ALL"))
                        {                            
                            isEq = true;
                        }
                        else if (item.code.Equals("GOODS_IDS"))
                        {
                            // Only a GOODS_IDS condition is read as a goods-ID list, using a
                            // substring match on przdm's text, so ID 12 also matches a list
                            // holding 123. Other conditions (grades, product IDs) do not match here.
                            ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                            
                            if (cp.goodsId.Contains(przdm.ToString()))
                            {                               
                                isEq = true;
                            }
                        }
                        if (isEq)
                        {
                            // A promotion with NULL results goes on to its next condition instead
                            // of ending the search.
                            if (dtPitem.Rows[i]["results"] == DBNull.Value)
                            {
                                continue;
                            }
                            string results = dtPitem.Rows[i]["results"].ToString();
                            List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                            if (listResult != null&& listResult.Count>0)
                            {
                                // Only the first result entry is read, and its discount is on a
                                // scale of 10: 8.5 becomes 8.5 × 10 / 100 = 0.85, so a list price
                                // of 20 becomes 17. The price is based on hPrice, not on the
                                // actual price passed in, and is not rounded.
                                ResultParam rp = JsonConvert.DeserializeObject<ResultParam>(listResult[0].parameters);
                                dNowPrice = Convert.ToDecimal(rp.discount) * 10 / 100;
                                dInPrice = hPrice * dNowPrice;
                                mPromType = 110;
                                return dInPrice;
                            }
                        }
                    }                    
                }
            }                  
            return dInPrice;
        }
        /// <summary>
        /// Extends GetPromotionPrice with conditionalType, more condition codes and three kinds of
        /// result, reading only promotions whose results text names GOODS_DISCOUNT,
        /// GOODS_NUM_DISCOUNT or GOODS_PRICE. It returns at the first promotion in sort order whose
        /// conditions hold and whose first result yields a price, setting mPromType,
        /// promotionDiscount and code. Otherwise it returns dActualdPrice and leaves those ref
        /// values unchanged.
        /// </summary>
        public decimal GetPromotionPriceByConditon(int hStockID, int hFItemID, decimal hQty, decimal hPrice, decimal dActualdPrice, int przdm, ref int mPromType, ref decimal promotionDiscount, ref int discountCount,ref string code)
        {
            decimal dInPrice = dActualdPrice;
            decimal dNowPrice = 0;
            string sql = "select * from corecmspromotion where (type = 1) and startTime <= GetDate() and endTime  >= GetDate() and isEnable =1 " +
                    " and isdel = 0 and (storeScope like '%" + SysVar.userStoreId.ToString() + "%' or storeScope='[all]') and (results like  '%GOODS_DISCOUNT%' or  results like  '%GOODS_NUM_DISCOUNT%' or  results like  '%GOODS_PRICE%')   Order by sort Asc";
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                List<ConditonParam> addGoodsResult = new List<ConditonParam>();                
                for (int i = 0; i < dtPitem.Rows.Count; i++)
                {
                    string conditions = dtPitem.Rows[i]["conditions"].ToString();
                    // A NULL conditionalType counts as OR. Any other value than or/and, in any
                    // letter case, runs neither branch, so that promotion never matches.
                    object conditionalType = dtPitem.Rows[i]["conditionalType"];
                    if (conditionalType == DBNull.Value)
                    {
                        conditionalType = "OR";
                    }
                    List<PromotionCondition> listConditions = JsonConvert.DeserializeObject<List<PromotionCondition>>(conditions);
                    // In OR mode, the first condition that holds applies the promotion's results.
                    if (conditionalType.ToString().ToLower() == "or")
                    {
                        foreach (var item in listConditions)
                        {
                            bool isEq = false;
                            if (item.code.Equals("GOODS_ALL"))
                            {
                                isEq = true;
                            }
                            else if (item.code.Equals("GOODS_IDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.goodsId.Contains(przdm.ToString()))
                                {
                                    isEq = true;
                                }
                            }
                            else if (item.code.Equals("USER_GRADE"))
                            {
                                // USER_GRADE holds a comma list of grades. It matches only when
                                // SysVar.member is set and the text of that member's grade equals
                                // one of the entries.
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.grades))
                                {
                                    string[] grades = cp.grades.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    // The grade list is compared with the member's grade, in OR mode
                                    // as in AND mode below.
                                    if (SysVar.member != null && grades.Contains(SysVar.member.grade.ToString()))
                                    {
                                        isEq = true;
                                    }
                                }
                            }
                            else if (item.code.Equals("GOODS_PRODUCTSIDS"))
                            {
                                // GOODS_PRODUCTSIDS is compared with hFItemID, not przdm, by text
                                // containment as GOODS_IDS is.
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.productsId.Contains(hFItemID.ToString()))
                                {
                                    isEq = true;
                                }
                            }
                            if (isEq)
                            {
                                if (dtPitem.Rows[i]["results"] == DBNull.Value)
                                {
                                    continue;
                                }
                                string results = dtPitem.Rows[i]["results"].ToString();
                                List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                                if (listResult != null && listResult.Count > 0)
                                {
                                    // Only the first result entry counts, and its code chooses how
                                    // the price is formed.
                                    if (listResult[0].code == "GOODS_DISCOUNT")
                                    {
                                        ResultParam rp = JsonConvert.DeserializeObject<ResultParam>(listResult[0].parameters);
                                        // Applies a rate on a scale of 10 to hPrice: 7.5 gives
                                        // 0.75, so 20 becomes 15. The OR path does not round this
                                        // price.
                                        dNowPrice = Convert.ToDecimal(rp.discount) * 10 / 100;
                                        dInPrice = hPrice * dNowPrice;
                                        mPromType = 110;
                                        promotionDiscount = dNowPrice;
                                        code = "GOODS_DISCOUNT";
                                        return dInPrice;
                                    }
                                    else if (listResult[0].code == "GOODS_PRICE")
                                    {
                                        // GOODS_PRICE parameters are a list of fixed prices per
                                        // product. The entry whose productsId text equals hFItemID
                                        // exactly supplies the price. hPrice must be nonzero,
                                        // because decimal division by zero throws.
                                        List<ConditonParam> listcp = JsonConvert.DeserializeObject<List<ConditonParam>>(listResult[0].parameters);
                                        foreach (var items in listcp)
                                        {
                                            if (items.productsId == hFItemID.ToString())
                                            {
                                                dInPrice = items.price;
                                                // promotionDiscount becomes the fixed price over the
                                                // list price, rounded to 2 places: 9 over 12 gives
                                                // 0.75. If no entry names this product, the loop
                                                // moves on to the promotion's next condition.
                                                dNowPrice = Math.Round(dInPrice / hPrice, 2, MidpointRounding.AwayFromZero);
                                                mPromType = 120;
                                                promotionDiscount = dNowPrice;
                                                code = "GOODS_PRICE";
                                                return dInPrice;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any other code is read as a quantity table. The entry
                                        // whose nums equals the line quantity exactly supplies the
                                        // price, so an entry for 3 units does not cover 4.
                                        List<ConditonParam> listcp = JsonConvert.DeserializeObject<List<ConditonParam>>(listResult[0].parameters);
                                        if (listcp.Count > 0)
                                        {
                                            foreach (var items in listcp)
                                            {
                                                if (hQty == Convert.ToDecimal(items.nums))
                                                {
                                                    dInPrice = items.price;
                                                    dNowPrice = Math.Round(dInPrice / hPrice, 2, MidpointRounding.AwayFromZero);
                                                    // This kind reports type 110, the same as a rate
                                                    // discount; code tells the two apart.
                                                    mPromType = 110;
                                                    promotionDiscount = dNowPrice;
                                                    code = "GOODS_NUM_DISCOUNT";
                                                    return dInPrice;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }                    
                    else if (conditionalType.ToString().ToLower() == "and")
                    {
                        // In AND mode, every condition must hold and the first failure ends the
                        // check. A promotion with an empty condition list passes.
                        bool isEqAll = true;
                        foreach (var item in listConditions)
                        {
                            bool isEq = false;
                            if (item.code.Equals("GOODS_ALL"))
                            {
                                isEq = true;
                            }
                            else if (item.code.Equals("GOODS_IDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.goodsId.Contains(przdm.ToString()))
                                {
                                    isEq = true;
                                }
                            }
                            else if (item.code.Equals("USER_GRADE"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.grades))
                                {
                                    string[] grades = cp.grades.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    if (SysVar.member != null && grades.Contains(SysVar.member.grade.ToString()))
                                    {
                                        isEq = true;
                                    }
                                }
                            }
                            else if (item.code.Equals("GOODS_PRODUCTSIDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.productsId.Contains(hFItemID.ToString()))
                                {
                                    isEq = true;
                                }
                            }
                            if (!isEq)
                            {
                                isEqAll = false;
                                break;
                            }
                        }
                        if (isEqAll)
                        {
                            if (dtPitem.Rows[i]["results"] == DBNull.Value)
                            {
                                continue;
                            }
                            string results = dtPitem.Rows[i]["results"].ToString();
                            List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                            if (listResult != null && listResult.Count > 0)
                            {
                                if (listResult[0].code == "GOODS_DISCOUNT")
                                {
                                    ResultParam rp = JsonConvert.DeserializeObject<ResultParam>(listResult[0].parameters);
                                    dNowPrice = Convert.ToDecimal(rp.discount) * 10 / 100;
                                    dInPrice = hPrice * dNowPrice;
                                    // Unlike the OR branch, this price is rounded half away from
                                    // zero to 2 places: 19.99 at 0.85 gives 16.9915, then 16.99.
                                    dInPrice = Math.Round(dInPrice, 2, MidpointRounding.AwayFromZero);
                                    mPromType = 110;
                                    promotionDiscount = dNowPrice;
                                    code = "GOODS_DISCOUNT";
                                    return dInPrice;
                                }
                                else if (listResult[0].code == "GOODS_PRICE")
                                {
                                    List<ConditonParam> listcp = JsonConvert.DeserializeObject<List<ConditonParam>>(listResult[0].parameters);
                                    foreach (var items in listcp)
                                    {
                                        if (items.productsId == hFItemID.ToString())
                                        {
                                            dInPrice = items.price;
                                            dNowPrice = Math.Round(dInPrice / hPrice, 2, MidpointRounding.AwayFromZero);
                                            mPromType = 120;
                                            promotionDiscount = dNowPrice;
                                            code = "GOODS_PRICE";
                                            return dInPrice;
                                        }
                                    }
                                }
                                else
                                {
                                    List<ConditonParam> listcp = JsonConvert.DeserializeObject<List<ConditonParam>>(listResult[0].parameters);
                                    if (listcp.Count > 0)
                                    {
                                        foreach (var items in listcp)
                                        {
                                            if (hQty == Convert.ToDecimal(items.nums))
                                            {
                                                dInPrice = items.price;
                                                dNowPrice = Math.Round(dInPrice / hPrice, 2, MidpointRounding.AwayFromZero);
                                                mPromType = 110;
                                                promotionDiscount = dNowPrice;
                                                code = "GOODS_NUM_DISCOUNT";
                                                return dInPrice;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }                 
                }
            }
            return dInPrice;
        }

        /// <summary>
        /// Rate-only variant of GetPromotionPriceByConditon that reads no result code: the first
        /// result entry of a matching promotion is always taken as a discount. For GOODS_IDS it can
        /// also require the quantity to come in whole multiples and reports how many in
        /// discountCount. It knows GOODS_ALL, GOODS_IDS and USER_GRADE. Any other condition never
        /// holds, so in AND mode it blocks the promotion.
        /// </summary>
        public decimal GetPromotionPriceByConditonN(int hStockID, int hFItemID, decimal hQty, decimal hPrice, decimal dActualdPrice, int przdm, ref int mPromType, ref decimal promotionDiscount, ref int discountCount)
        {
            decimal dInPrice = dActualdPrice;
            decimal dNowPrice = 0;
            string sql = "select * from corecmspromotion where (type = 1) and startTime <= GetDate() and endTime  >= GetDate() and isEnable =1 " +
                    " and isdel = 0 and (storeScope like '%" + SysVar.userStoreId.ToString() + "%' or storeScope='[all]') Order by sort Asc";
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                List<ConditonParam> listResults = new List<ConditonParam>();
                for (int i = 0; i < dtPitem.Rows.Count; i++)
                {
                    string conditions = dtPitem.Rows[i]["conditions"].ToString();
                    object conditionalType = dtPitem.Rows[i]["conditionalType"];
                    if (conditionalType == DBNull.Value)
                    {
                        conditionalType = "OR";
                    }
                    List<PromotionCondition> listConditions = JsonConvert.DeserializeObject<List<PromotionCondition>>(conditions);
                    if (conditionalType.ToString().ToLower() == "or")
                    {
                        foreach (var item in listConditions)
                        {
                            bool isEq = false;
                            if (item.code.Equals("GOODS_ALL"))
                            {
                                isEq = true;
                            }
                            else if (item.code.Equals("GOODS_IDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.goodsId.Contains(przdm.ToString()))
                                {
                                    isEq = true;
                                }
                                // A threshold nums above 1 turns the item match into a multiple
                                // rule. With nums 3, quantity 6 matches and sets discountCount to
                                // 2, while 5 fails. discountCount is set as soon as this condition
                                // holds, before the results are read.
                                if (cp.nums > 1 && isEq)
                                {
                                    isEq = hQty % cp.nums == 0;
                                    if (isEq)
                                        discountCount = (int)(hQty / cp.nums);
                                }
                            }
                            else if (item.code.Equals("USER_GRADE"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.grades))
                                {
                                    string[] grades = cp.grades.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    if (SysVar.member != null && grades.Contains(SysVar.member.grade.ToString()))
                                    {
                                        isEq = true;
                                    }
                                }                                
                            }
                            
                            if (isEq)
                            {
                                if (dtPitem.Rows[i]["results"] == DBNull.Value)
                                {
                                    continue;
                                }
                                string results = dtPitem.Rows[i]["results"].ToString();                                
                                List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);                               
                                if (listResult != null && listResult.Count > 0)
                                {
                                    ResultParam rp = JsonConvert.DeserializeObject<ResultParam>(listResult[0].parameters);
                                    // The price is hPrice × discount × 10 / 100, unrounded in OR
                                    // mode, and the rate goes back through promotionDiscount.
                                    dNowPrice = Convert.ToDecimal(rp.discount) * 10 / 100;
                                    dInPrice = hPrice * dNowPrice;
                                    mPromType = 110;
                                    promotionDiscount = dNowPrice;
                                    return dInPrice;
                                }
                            }
                        }
                    }
                    else if (conditionalType.ToString().ToLower() == "and")
                    {
                        bool isEqAll = true;
                        foreach (var item in listConditions)
                        {
                            bool isEq = false;
                            if (item.code.Equals("GOODS_ALL"))
                            {
                                isEq = true;
                            }
                            else if (item.code.Equals("GOODS_IDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.goodsId.Contains(przdm.ToString()))
                                {
                                    isEq = true;
                                }
                                if (cp.nums > 1 && isEq)
                                {
                                    isEq = hQty % cp.nums == 0;
                                    if (isEq)
                                        discountCount = (int)(hQty / cp.nums);
                                }
                            }
                            else if (item.code.Equals("USER_GRADE"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.grades))
                                {
                                    string[] grades = cp.grades.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    if (SysVar.member != null && grades.Contains(SysVar.member.grade.ToString()))
                                    {
                                        isEq = true;
                                    }
                                }
                            }
                            if (!isEq)
                            {
                                isEqAll = false;
                                break;
                            }
                        }
                        if (isEqAll)
                        {
                            if (dtPitem.Rows[i]["results"] == DBNull.Value)
                            {
                                continue;
                            }
                            string results = dtPitem.Rows[i]["results"].ToString();
                            List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                            if (listResult != null && listResult.Count > 0)
                            {
                                ResultParam rp = JsonConvert.DeserializeObject<ResultParam>(listResult[0].parameters);
                                dNowPrice = Convert.ToDecimal(rp.discount) * 10 / 100;
                                dInPrice = hPrice * dNowPrice;
                                // AND mode rounds the price to 2 places, half away from zero.
                                dInPrice = Math.Round(dInPrice, 2, MidpointRounding.AwayFromZero);
                                mPromType = 110;
                                promotionDiscount = dNowPrice;
                                return dInPrice;
                            }
                        }
                    }
                }
            }
            return dInPrice;
        }

        /// <summary>
        /// Batch form for a product list. It returns a map from FItemID to an anonymous object
        /// holding FDisRate, the percentage taken off as text, and FPrice, the promoted price
        /// rounded to 2 places. Each row supplies przdm, FItemID and the list price lsj. Only
        /// GOODS_ALL and GOODS_IDS are read, as in GetPromotionPrice, and items with no match are
        /// left out of the map.
        /// </summary>
        public Dictionary<int, Object> GetPromotionPrice(DataTable product)
        {            
            Dictionary<int,Object> dic = new Dictionary<int, Object>();
            decimal dNowPrice = 0;           
            string sql = "select * from corecmspromotion where (type = 1) and startTime <= GetDate() and endTime >= GetDate() and isEnable =1 " +
                    " and isdel = 0 and (storeScope like '%" + SysVar.userStoreId.ToString() + "%' or storeScope='[all]') Order by sort Asc";
            // The promotion list is read once and reused for every product row.
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);        
            foreach (DataRow dr in product.Rows){                
                // Each product row needs non-null przdm, FItemID and lsj, because Convert.ToInt32
                // and Convert.ToDecimal throw on DBNull.
                int przdm = Convert.ToInt32(dr["przdm"]);
                int hFItemID = Convert.ToInt32(dr["FItemID"]);
                decimal hPrice = Convert.ToDecimal(dr["lsj"]);               
                if (dtPitem.Rows.Count > 0)
                {
                    List<ConditonParam> addGoodsResult = new List<ConditonParam>();
                    DataRow drPitem = dtPitem.Rows[0];                    
                    for (int i = 0; i < dtPitem.Rows.Count; i++)
                    {
                        string conditions = dtPitem.Rows[i]["conditions"].ToString();
                        List<PromotionCondition> listConditions = JsonConvert.DeserializeObject<List<PromotionCondition>>(conditions);                    
                        foreach (var item in listConditions)
                        {
                            bool isEq = false;
                            if (item.code.Equals("GOODS_ALL"))
                            {
                                isEq = true;
                            }
                            else if (item.code.Equals("GOODS_IDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.goodsId.Contains(przdm.ToString()))
                                {
                                    isEq = true;
                                }
                            }
                            if (isEq)
                            {
                                string results = dtPitem.Rows[i]["results"].ToString();
                                List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                                if (listResult.Count > 0)
                                {
                                    ResultParam rp = JsonConvert.DeserializeObject<ResultParam>(listResult[0].parameters);
                                    // A rate of 8.5 gives 0.85, so FDisRate is 15 followed by '%',
                                    // and a list price of 19.99 gives FPrice 16.99.
                                    dNowPrice = Convert.ToDecimal(rp.discount) * 10 / 100;
                                    decimal disrate = Math.Round(Convert.ToDecimal((1 - dNowPrice) * 100), 2, MidpointRounding.AwayFromZero);
                                    string dr_a = disrate + "%";
                                    decimal ddprice = hPrice * dNowPrice;
                                    ddprice = Math.Round(ddprice, 2, MidpointRounding.AwayFromZero);
                                    // The first promotion to price an item wins. break leaves only
                                    // this promotion's condition loop, later promotions are still
                                    // checked, and ContainsKey stops them from replacing the
                                    // entry.
                                    if (!dic.ContainsKey(hFItemID))
                                        dic.Add(hFItemID, new { FDisRate = dr_a, FPrice = ddprice });
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return dic;
        }
        /// <summary>
        /// 获取促销的商品 dic 返回对应的折扣和促销价格
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public Dictionary<int, Object> GetPromotionPriceByConditon(DataTable product)
        {
            // Batch form with conditionalType, limited to promotions whose results text mentions
            // GOODS_DISCOUNT. It fills the same FItemID map of FDisRate and FPrice as
            // GetPromotionPrice(DataTable), always reading the first result entry as a discount
            // rate.
            Dictionary<int, Object> dic = new Dictionary<int, Object>();
            decimal dNowPrice = 0;
            string sql = "select * from corecmspromotion where (type = 1) and startTime <= GetDate() and endTime >= GetDate() and isEnable =1 " +
                    " and isdel = 0  and    (results like  '%GOODS_DISCOUNT%' )   and (storeScope like '%" + SysVar.userStoreId.ToString() + "%' or storeScope='[all]') Order by sort Asc";
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);
            foreach (DataRow dr in product.Rows)
            {
                int przdm = Convert.ToInt32(dr["przdm"]);
                int hFItemID = Convert.ToInt32(dr["FItemID"]);
                decimal hPrice = Convert.ToDecimal(dr["lsj"]);
                if (dtPitem.Rows.Count > 0)
                {                    
                    DataRow drPitem = dtPitem.Rows[0];
                    for (int i = 0; i < dtPitem.Rows.Count; i++)
                    {
                        string conditions = dtPitem.Rows[i]["conditions"].ToString();
                        object conditionalType = dtPitem.Rows[i]["conditionalType"];
                        if (conditionalType == DBNull.Value)
                        {
                        conditionalType = "OR";
                        }
                        List<PromotionCondition> listConditions = JsonConvert.DeserializeObject<List<PromotionCondition>>(conditions);
                        if (conditionalType.ToString().ToLower() == "or"){
                            foreach (var item in listConditions)
                            {
                                bool isEq = false;
                                if (item.code.Equals("GOODS_ALL"))
                                {
                                    isEq = true;
                                }
                                else if (item.code.Equals("GOODS_IDS"))
                                {
                                    ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                    if (cp.goodsId.Contains(przdm.ToString()))
                                    {
                                        isEq = true;
                                    }
                                }
                                else if (item.code.Equals("USER_GRADE"))
                                {
                                    // USER_GRADE never holds in this listing, so a member grade
                                    // cannot bring a price in here.
                                    isEq = false;
                                }
                                if (isEq)
                                {
                                    string results = dtPitem.Rows[i]["results"].ToString();
                                    List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                                    if (listResult.Count > 0)
                                    {
                                        ResultParam rp = JsonConvert.DeserializeObject<ResultParam>(listResult[0].parameters);
                                        dNowPrice = Convert.ToDecimal(rp.discount) * 10 / 100;
                                        decimal disrate = Math.Round(Convert.ToDecimal((1 - dNowPrice) * 100), 2, MidpointRounding.AwayFromZero);
                                        string dr_a = disrate + "%";
                                        decimal ddprice = hPrice * dNowPrice;
                                        ddprice = Math.Round(ddprice, 2, MidpointRounding.AwayFromZero);
                                        if (!dic.ContainsKey(hFItemID))
                                            dic.Add(hFItemID, new { FDisRate = dr_a, FPrice = ddprice });
                                        break;
                                    }
                                }
                            }
                        }else if (conditionalType.ToString().ToLower() == "and"){
                            // In AND mode, every condition must be GOODS_ALL or a GOODS_IDS list
                            // containing przdm; any other code keeps the promotion out.
                            bool isEqAll = true;
                            foreach (var item in listConditions)
                            {
                                bool isEq = false;
                                if (item.code.Equals("GOODS_ALL"))
                                {
                                    isEq = true;
                                }
                                else if (item.code.Equals("GOODS_IDS"))
                                {
                                    ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                    if (cp.goodsId.Contains(przdm.ToString()))
                                    {
                                        isEq = true;
                                    }
                                }
                                else if (item.code.Equals("USER_GRADE"))
                                {
                                    isEq = false;
                                }
                                if (!isEq)
                                {
                                    isEqAll = false;
                                    break;
                                }
                            }
                            if (isEqAll)
                            {
                                if (dtPitem.Rows[i]["results"] == DBNull.Value)
                                {
                                    continue;
                                }
                                string results = dtPitem.Rows[i]["results"].ToString();
                                List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                                if (listResult.Count > 0)
                                {
                                    ResultParam rp = JsonConvert.DeserializeObject<ResultParam>(listResult[0].parameters);
                                    dNowPrice = Convert.ToDecimal(rp.discount) * 10 / 100;
                                    decimal disrate = Math.Round(Convert.ToDecimal((1 - dNowPrice) * 100), 2, MidpointRounding.AwayFromZero);
                                    string dr_a = disrate + "%";
                                    decimal ddprice = hPrice * dNowPrice;
                                    ddprice = Math.Round(ddprice, 2, MidpointRounding.AwayFromZero);
                                    // As in the OR path, the first promotion to price an item
                                    // keeps its entry.
                                    if (!dic.ContainsKey(hFItemID))
                                        dic.Add(hFItemID, new { FDisRate = dr_a, FPrice = ddprice });
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return dic;
        }
        /// <summary>
        /// 获得指定赠送活动中主商品的价格
        /// </summary>
        /// <param name="lgKInterID">Pr_LargessK表内码</param>
        /// <param name="dActualdPrice">原单价</param>
        /// <returns>活动中的主商品价格</returns>
        public static decimal GetLgMainGoodsPrice(int lgKInterID, decimal dActualdPrice)
        {
            // Returns PLKprdj from Pr_LargessK header lgKInterID while today falls between its
            // BeginDate and EndDate. An expired or unknown header leaves the price passed in.
            decimal dInPrice = dActualdPrice; 

            string sql = "SELECT PLKprdj, KInterID FROM dbo.Pr_LargessK where BeginDate <= GetDate() and EndDate >= GetDate() and KInterID =" + lgKInterID.ToString();
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                DataRow drPitem = dtPitem.Rows[0];
                dInPrice = CommFunc.ConvertDBNullToDecimal(drPitem["PLKprdj"]);                                              
            }

            return dInPrice;
        }
        /// <summary>
        /// 获得指定单品 会员价格
        /// </summary>
        /// <param name="hVipItemID">会员卡ID</param>
        /// <param name="hFItemID">单品内码</param>
        /// <param name="hPrice">单价</param>
        /// <param name="mPromType">是否执行促销活动</param>
        /// <returns>执行单品促销后的价格</returns>
        public decimal GetVipPrice(int hVipItemID, int hFItemID, decimal hPrice, ref int mPromType)
        {
            // Works out a member's unit price from three candidates: a member price from the card
            // type, a member promotion price and a timed member discount. It then picks one of
            // them by the priority codes in SysVar.
            decimal dInPrice = 0;
            //根据卡类别判断，是积分卡求积分倍率，否则是求商品折扣
            string sql = "SELECT b.VIPCardLx, a.VIPagio, b.VG_salesdj FROM VIP_UserInfo a INNER JOIN VIP_Group b ON a.VIP_VGID = b.VGItemID where a.VIP_InterID =" + hVipItemID.ToString();
            DataTable dtVip = DataHelperLocal.GetDataTable(sql);
            // An unknown member keeps the list price.
            if (dtVip.Rows.Count <= 0)
                return hPrice;
            //查找该商品会员价格       
            DataRow dr = dtVip.Rows[0];
            // The promotion candidates stay 0 when their promotions are missing, and the selection
            // below reads 0 as absent.
            decimal dVipPrice = 0, dVipIntegral = 0, dVipPrice_Prom = 0, dVipPrice_Total = 0;
            sql = "select * from ProductK where (isuse > 0) and FItemID =" + hFItemID.ToString();
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);
            // An item that is unknown, or whose isuse is not above 0, keeps the list price.
            if (dtPitem.Rows.Count <= 0)
                return hPrice;
            DataRow drPitem = dtPitem.Rows[0];
            // An item with Fcompagesflag 3 is priced at 0 for members, before any promotion is
            // looked at.
            if (CommFunc.ConvertDBNullToInt32(drPitem["Fcompagesflag"]) == 3) return 0;
            

            //查询促销表是否有VIP促销单
            sql = "select Top 1 * from SalesPromotion where (mState = 1) and mTime_Begin <= GetDate() and mTime_End >= GetDate() and mFitemID =" + hFItemID.ToString() + " and mSPtype = 3 Order by MEntryID Desc";
            DataTable dtProm = DataHelperLocal.GetDataTable(sql);
            if (dtProm.Rows.Count > 0)
            {
                DataRow drProm = dtProm.Rows[0];
                SysVar.sGetPriceLog += "\r\n执行会员促俏单后单价：" + drProm["mSp_Price"].ToString();
                dVipPrice_Prom = CommFunc.ConvertDBNullToDecimal(drProm["mSp_Price"]);
                mPromType = 103;
            }

            

            //查询是否满足进数量满足定时促俏单            
            sql = @"select * from SalesPromotion where (mState = 1) and (mSp_Qty = 0 or mSp_Qty = 1) 
                and CONVERT(varchar(10),mTime_Begin,120) <= CONVERT(varchar(10),GetDate(),120)
                and CONVERT(varchar(10),mTime_End,120) >= CONVERT(varchar(10),GetDate(),120)
                and CONVERT(varchar(8),mTime_Begin,108) <= CONVERT(varchar(8),GetDate(),108) 
                and CONVERT(varchar(8),mTime_End,108) >= CONVERT(varchar(8),GetDate(),108) and mFitemID = " + hFItemID.ToString() + " and mSPtype = 11 Order by MEntryID Desc";
            // Type 11 rows with mSp_Qty 0 or 1 give a timed rate on the list price, code 111, with
            // dates and times of day compared apart as in GetSpPrice. Finding both promotions
            // leaves mPromType at 111.
            DataTable dt_TDis = DataHelperLocal.GetDataTable(sql);
            if (dt_TDis.Rows.Count > 0)
            {
                DataRow dr_TDis = dt_TDis.Rows[0];
                SysVar.sGetPriceLog += "\r\n执行会员促俏单后单价：" + dr_TDis["mSp_Price"].ToString();
                dVipPrice_Total = CommFunc.ConvertDBNullToDecimal(dr_TDis["mSp_Price"]) * hPrice;
                mPromType = 111;
            }

            //判断是否有积分促销
            dVipIntegral = GetSalesProDate(hVipItemID, 0, CommFunc.ConvertDBNullToDecimal(dr["VIPagio"]));

            // The card type picks the base member price, scaled by the rate from GetSalesProDate,
            // which is the lower of VIPagio and any date-bound member discount. Types 0, 1, 14 and
            // 15 apply that rate to the list price: 20 at 0.9 gives 18.
            int iVipType = Convert.ToInt32(dr["VIPCardLx"]);
            switch (iVipType)
            {
                case 0:
                case 1:
                case 14:
                case 15:
                    SysVar.sGetPriceLog += "\r\n执行会员折扣卡后单价：" + (hPrice * dVipIntegral).ToString();
                    dVipPrice = hPrice * dVipIntegral;
                    break;
                // Type 9 scales the item's vipdj column by the same rate.
                case 9:
                    dVipPrice = CommFunc.ConvertDBNullToDecimal(drPitem["vipdj"]);
                    SysVar.sGetPriceLog += "\r\n执行会员价后单价：" + (dVipPrice * dVipIntegral).ToString();
                    dVipPrice = dVipPrice * dVipIntegral;
                    break;
                // Other types read the ProductK column whose name is stored in VG_salesdj. That
                // column must exist, or the DataRow lookup throws.
                default:
                    //根据会员类别中记录相应的价格类型(如静态保价)
                    sql = dr["VG_salesdj"].ToString();
                    dVipPrice = CommFunc.ConvertDBNullToDecimal(drPitem[sql]);                    
                    SysVar.sGetPriceLog += "\r\n执行会员价等后单价：" + (dVipPrice * dVipIntegral).ToString();
                    dVipPrice = dVipPrice * dVipIntegral;
                    break;
            }            

            //取最后全部计算后的最后价格
            if (dVipPrice == 0 && dVipPrice_Prom == 0 && dVipPrice_Total == 0)
                return hPrice;
            // With all three candidates 0, the list price stands. Otherwise a temporary table gets
            // one row per candidate, tagged with its SysVar priority code. Rows priced above 0 are
            // ordered by code descending, then price ascending, so the highest code wins and a tie
            // goes to the cheaper price. Codes 1, 2 and 3 with prices 18, 16 and 0 pick 16.
            sql = string.Format(@"SELECT P_FitemID as FDataType,SalesJe as FPrice INTO #Data_Price FROM VIP_PileRule where 1 = 0
                    Insert into #Data_Price(FDataType,FPrice)
                    Select {0} as FDataType,{1} as FPrice Union
                    Select {2} as FDataType,{3} as FPrice Union
                    Select {4} as FDataType,{5} as FPrice
                    Select * from #Data_Price Where FPrice > 0 Order by FDataType Desc,FPrice  
                    Drop table #Data_Price", SysVar.iVipPrice_Base, dVipPrice, SysVar.iVipPrice_Prom, dVipPrice_Prom, SysVar.iVipPrice_TDis, dVipPrice_Total);
            DataTable dt = DataHelperLocal.GetDataTable(sql);
            // If no candidate is above 0, no row remains and the list price is returned.
            if (dt.Rows.Count > 0) hPrice = CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["FPrice"]);
            return hPrice;
        }

        /// <summary>
        /// 会员积分规则促销，“输入值必需大于促销值才能享受积分促销”。
        /// </summary>
        /// <param name="hVipItemID"></param>
        /// <param name="hDataType"></param>
        /// <param name="dSourceVal"></param>
        /// <returns></returns>
        public decimal GetSalesProDate(int hVipItemID, int hDataType, decimal dSourceVal)
        {
            // Applies the newest date-bound member rule: a Pr_LargessK header of type 92 and state
            // 1 with a detail row of data type 2 naming the member's group. It returns dSourceVal
            // when there is none or when anything throws.
            try
            {
                //Check先检查是否有固定日期促销。
                string sql = string.Format(@"Declare @hMemberID int
                        Set @hMemberID = {0}
                        SELECT TOP 1 a.KInterID, b.PLMxprdj as FDicount, b.PLMxPrje as FIntegral, a.FSProDateID
                        INTO #DATA_MeberLg FROM dbo.Pr_LargessK AS a INNER JOIN
                          dbo.Pr_LargessMx AS b ON a.KInterID = b.MInterID INNER JOIN
                          dbo.VIP_UserInfo AS c ON b.MFitemID = c.VIP_VGID
                        WHERE (a.BeginDate <= GETDATE()) AND (a.EndDate >= GETDATE()) 
                        AND (a.PLtype = 92) AND (b.mFDataType = 2) AND (c.VIP_InterID = @hMemberID) AND (a.PLstate = 1)
                        ORDER BY a.KInterID DESC
                        if exists(Select FSProDateID from #DATA_MeberLg where FSProDateID > 0)
                        begin
	                        Declare @mSProDateID int --按固定日期促销
	                        Select @mSProDateID = FSProDateID from #DATA_MeberLg
	                        if exists(Select FItemID from SalesProDateList where FItemID = @mSProDateID) 
	                        begin
								Declare @mBirthday int --会员生日
								Select @mBirthday = month(Birthday)*100+day(Birthday) from VIP_UserInfo where VIP_InterID = @hMemberID    
		                        Declare @mWeekday varchar(50) -- 按星期几
		                        Select @mWeekday = (case datepart(weekday, getdate()) 
		                        when 1 then 'FSunday' 
		                        when 2 then 'FMonday' 
		                        when 3 then 'FTuesday' 
		                        when 4 then 'FWednesday' 
		                        when 5 then 'FThursday' 
		                        when 6 then 'FFriday' 
		                        else 'FSaturday' end) 	
		                        declare @sql varchar(1000)
		                        set @sql = 'if not exists(Select FItemID From SalesProDateList where '
		                        +'(FDay'+right(convert(varchar(10),getdate(),120),2)+'=1) or ('+@mWeekday
		                        +' =1) or (month(FBirthday)*100+day(FBirthday)='+ltrim(str(@mBirthday))
		                        +')) begin Delete From #DATA_MeberLg end'
		                        exec(@sql)		
	                        end
                        end
                        Select * from #DATA_MeberLg
                        drop table #DATA_MeberLg", hVipItemID);
                // In the SQL, a rule tied to a SalesProDateList entry is dropped unless some list
                // row flags today's day of month (FDay plus the two-digit day), today's weekday
                // column, or a birthday month and day equal to the member's. datepart numbers
                // weekdays by the server's DATEFIRST setting, and the CASE reads 1 as Sunday.
                DataTable dt = DataHelperLocal.GetDataTable(sql);
                if (dt.Rows.Count == 0)
                {
                    // No rule, or a rule dropped by the date check, leaves dSourceVal unchanged.
                    return dSourceVal;
                }
                else
                {
                    // Data type 0 treats dSourceVal as a discount rate and returns the lower of it
                    // and the rule's FDicount: a card rate of 0.95 against 0.9 returns 0.9, while
                    // 0.85 stays 0.85. The row's cell is overwritten only to hold that minimum.
                    if (hDataType == 0)
                    {

                        if (dSourceVal < CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["FDicount"]))
                        {
                            dt.Rows[0]["FDicount"] = dSourceVal;
                        }
                        return CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["FDicount"]);

                    }
                    else
                    {


                        // Any other data type scales dSourceVal by the rule's FIntegral
                        // multiplier: 100 at a multiplier of 2 gives 200.
                        return dSourceVal * CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["FIntegral"]);

                    }

                }
                    
               
               
            }
            catch
            {
                return dSourceVal;
            }
        }

        /// <summary>
        /// 修改其中的小票及明细的单号,编号也要进行更新
        /// </summary>
        /// <returns></returns>
        public int SetOtherID_test(frmMainWin frmMain)
        {
            // Shows frmOther modally over the main window and returns the number typed in txtKey
            // when the dialog ends with OK, else 0. The dialog is closed automatically after 10
            // seconds.
            int iRes = 0;
            frmOther mForm = new frmOther();
            mForm.Owner = frmMain;
            // The token source cancels itself after 10 seconds. Task.Delay(-1) never ends on its
            // own, so its continuation runs only when the token is cancelled, by that timeout or
            // by Cancel below, and then closes the form through Invoke on the UI thread.
            CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            // 启动超时任务
            Task.Delay(-1, cts.Token).ContinueWith(_ =>
            {
                // The Invoke is skipped when the form is disposed or has no window handle.
                if (!mForm.IsDisposed && mForm.IsHandleCreated)
                    mForm.Invoke(new Action(() => mForm.Close()));
            }, TaskScheduler.Default);

            // Convert.ToInt32 throws on text that is not a whole number, so the OK path expects
            // digits in txtKey.
            if (mForm.ShowDialog() == DialogResult.OK)
                iRes = Convert.ToInt32(mForm.txtKey.Text);
            // Cancelling ends the pending delay once the dialog has returned.
            cts.Cancel(); // 取消超时任务
            return iRes;
        }

        /// <summary>
        /// 修改其中的小票及明细的单号,编号也要进行更新
        /// </summary>
        /// <returns></returns>
        public int SetOtherID(frmMainWin frmMain)
        {
            // Shows the same prompt without the timeout. The form stays on top while shown and is
            // disposed here after it returns, since ShowDialog does not dispose it.
            int iRes = 0;
            frmOther mForm = new frmOther();
            mForm.Owner = frmMain;
            mForm.TopMost = true;
            if (mForm.ShowDialog() == DialogResult.OK)
            {
                // Only OK reads the key, and non-numeric text throws from Convert.ToInt32; any
                // other result returns 0.
                iRes = Convert.ToInt32(mForm.txtKey.Text);
            }
            mForm.TopMost = false;
            mForm.Dispose();
            return iRes;
        }

        /// <summary>
        /// 获得显示的实际金额
        /// </summary>
        /// <param name="hAmount">原始的实际金额</param>
        /// <returns>返回实际金额</returns>
        public decimal GetRealAmount(decimal hAmount)
        {
            // Rounds a total for display according to SysVar.iCustShowSpec. Any mode other than 0
            // to 4 returns the amount as it is.
            decimal dResAmount = 0;
            switch (SysVar.iCustShowSpec)
            {
                //1) 保留元-角-分 
                case 0:
                    {
                        return hAmount;
                    }
                //2) 元-角-分,大于分直接全部舍掉，保留1分 
                case 1:
                    {
                        // Cuts to one decimal place: 12.37 becomes 12.3. Math.Floor goes toward
                        // negative infinity, so -12.37 becomes -12.4.
                        dResAmount = Math.Floor(hAmount * 10) / 10;
                        return dResAmount;
                    }
                //3) 抹掉零头,默认只显示元，把角抹除掉 
                case 2:
                    {
                        // Drops the fraction: 12.97 becomes 12, and -12.97 becomes -13.
                        dResAmount = Math.Floor(hAmount);
                        return dResAmount;
                    }
                //4) 元-角-分,分位分0.5为界,也就是分位以下为5及其以上的入一分,小于5的舍掉,保留1分 

                case 3:
                    {
                        // Rounds half away from zero to one place: 12.35 becomes 12.4, and 12.34
                        // becomes 12.3.
                        dResAmount = ChinaRound(hAmount, 1);
                        return dResAmount;
                    }
                // 5) 抹掉角零，元后进位 

                case 4:
                    {
                        // Rounds half away from zero to whole units: 12.5 becomes 13.
                        dResAmount = ChinaRound(hAmount, 0);
                        return dResAmount;
                    }
                default:
                    return hAmount;
            }
        }

        /// <summary>
        /// 按行显示的金额精度
        /// </summary>
        /// <param name="hAmount"></param>
        /// <returns></returns>
        public decimal GetRealAmountRow(decimal hAmount)
        {
            // Row amounts follow SysVar.iPrDecimal. For 3.14159, mode 0 gives 3.1416, 1 gives
            // 3.14, 2 gives 3.1, 3 gives 3, 4 gives 3.14, 5 gives 3.1 and 6 gives 3. Modes 1 to 3
            // cut toward negative infinity, the others round half away from zero, and any other
            // mode returns the amount as it is.
            decimal dResAmount = 0;
            switch (SysVar.iPrDecimal)
            {
                case 0:
                    {
                        // Mode 0 keeps four places, rounding half away from zero.
                        dResAmount = ChinaRound(hAmount, 4);
                        return dResAmount;
                    }

                //1) 保留元-角-分 
                case 1:
                    {
                        // Cuts to cents: 3.149 becomes 3.14, where mode 4 would give 3.15.
                        dResAmount = Math.Floor(hAmount * 100) / 100;
                        return dResAmount;
                    }
                //2) 元-角-分,大于分直接全部舍掉，保留1分 
                case 2:
                    {
                        dResAmount = Math.Floor(hAmount * 10) / 10;
                        return dResAmount;
                    }
                //3) 抹掉零头,默认只显示元，把角抹除掉 
                case 3:
                    {
                        dResAmount = Math.Floor(hAmount);
                        return dResAmount;
                    }
                //4) 元-角-分,分位分0.5为界,也就是分位以下为5及其以上的入一分,小于5的舍掉,保留1分 

                case 4:
                    {
                        dResAmount = ChinaRound(hAmount, 2);
                        return dResAmount;
                    }
                // 5) 抹掉角零，元后进位 

                case 5:
                    {
                        dResAmount = ChinaRound(hAmount, 1);
                        return dResAmount;
                    }
                case 6:
                    {
                        dResAmount = ChinaRound(hAmount, 0);
                        return dResAmount;
                    }
                default:
                    return hAmount;
            }
        }

        /// <summary>
        /// Rounds half away from zero, so 2.345 to two places gives 2.35 where the default banker's
        /// rounding would give 2.34, and -2.5 to no places gives -3. Negative values are rounded as
        /// double and turned back into decimal through CommFunc.ConvertDBNullToDecimal. Zero and
        /// positive values stay in decimal.
        /// </summary>
        public decimal ChinaRound(decimal value, Int32 decimals)
        {
            double Allval = Convert.ToDouble(value);
            if (value < 0)
            {
                return CommFunc.ConvertDBNullToDecimal(Math.Round(Allval, decimals, MidpointRounding.AwayFromZero));
            }
            else
            {
                return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// 根据按钮上的文字 显示某一个数值
        /// </summary>
        /// <param name="control"></param>
        /// <param name="Text0"></param>
        /// <param name="Int0"></param>
        /// <param name="Text1"></param>
        /// <param name="Int1"></param>
        /// <returns></returns>
        static public int ShowTextReInt(Object control, string Text0, int Int0, string Text1, int Int1)
        {
            // Flips a ToolStripButton or Button caption between Text0 and Text1. If it shows
            // Text0, it switches to Text1 and returns Int0; any other caption becomes Text0 and
            // returns Int1. With Text0 "Start", Text1 "Stop", Int0 1 and Int1 0, the first press
            // returns 1 and shows "Stop", and the next returns 0. The exact runtime type name is
            // compared, so a subclass or other control is left alone and gets -1.
            switch (control.GetType().Name)
            {
                case "ToolStripButton":
                    if ((control as ToolStripButton).Text == Text0)
                    {
                        (control as ToolStripButton).Text = Text1;
                        return Int0;
                    }
                    else
                    {
                        (control as ToolStripButton).Text = Text0;
                        return Int1;
                    }
                case "Button":
                    if ((control as Button).Text == Text0)
                    {
                        (control as Button).Text = Text1;
                        return Int0;
                    }
                    else
                    {
                        (control as Button).Text = Text0;
                        return Int1;
                    }
                default:
                    break;
            }
            return -1;
        }

        /// <summary>
        /// 更新标签打印方式
        /// KInterID=@KInterID，更新条件的KInterID为小类ID
        /// setServiceName='DZBD'   此处修改电子标签IP地址
        /// setStr='FServiceAppPath=@FServiceAppPath' 代理服务器地址
        /// setStr='FServiceWinPath=@FServiceWinPath' 电子屏路径
        /// setStr='FServiceDBPath=@FServiceDBPath'   敏感产品语音播报的数据库路径
        /// setStr='FOnlineServicePath=@FOnlineServicePath' 在线客服软件路径
        /// </summary>
        /// <param name="KInterID"></param>
        /// <param name="setServiceName"></param>
        /// <param name="setStr"></param>
        /// <returns></returns>
        static public bool updateServiceName(string KInterID, string setServiceName, string setStr)
        {
            // Sets FInterfaceNo on Pr_PosClass row KInterID to setServiceName. setStr goes
            // straight after that assignment inside the SET list, so a non-empty value must start
            // with a comma, and any @name it uses must be one of the two parameters added here. An
            // empty setStr changes FInterfaceNo alone.
            string sql = string.Format(@"update dbo.Pr_PosClass set FInterfaceNo=@FInterfaceNo {0} where KInterID=@KInterID ", setStr);
            SqlParameterList mParameterList = new SqlParameterList();
            // KInterID arrives as text and is bound as an Int parameter, so it must hold a whole
            // number.
            mParameterList.Add("@KInterID", SqlDbType.Int, KInterID);
            mParameterList.Add("@FInterfaceNo", SqlDbType.VarChar, 50, setServiceName);

            //执行添加操作的命令对象
            CommandInfo addcommand = new CommandInfo(sql, mParameterList.Get_List());
            List<CommandInfo> cmdList = new List<CommandInfo>();
            cmdList.Add(addcommand);

            // Returns true when ExecuteSqlTran returns a value above 0.
            if (DataHelperLocal.ExecuteSqlTran(cmdList) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 条码校验
        /// </summary>
        /// <param name="sCodeBar"></param>
        /// <returns></returns>
        public static bool GetCodeBarVerify(string sCodeBar)
        {
            // Validates the EAN-13 check digit; any length other than 13 fails at once.
            if (sCodeBar.Length != 13)
                return false;
            try
            {
                // Digits at odd indexes from 0 are weighted 3 and those at even indexes 1, and the
                // check digit must bring the sum to a multiple of 10. For 1234567890128, the odd
                // indexes sum to 22, times 3 is 66, and the even ones sum to 26, for a total of
                // 92. The remainder is 2, so the check digit must be 8, and the code passes. A
                // remainder of 0 needs a check digit of 0.
                int i = CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(11, 1))
                    + CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(9, 1))
                    + CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(7, 1))
                    + CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(5, 1))
                    + CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(3, 1))
                    + CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(1, 1));
                i = i * 3;
                int j = CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(10, 1))
                    + CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(8, 1))
                    + CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(6, 1))
                    + CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(4, 1))
                    + CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(2, 1))
                    + CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(0, 1));
                int mTotal = i + j;
                int mYushu = mTotal % 10;
                int mRes = 0;
                if (mYushu > 0)
                {
                    mRes = 10 - mYushu;
                }
                int mEnd = CommFunc.ConvertDBNullToInt32(sCodeBar.Substring(12, 1));
                if (mEnd == mRes)
                {
                    return true;
                }
                else return false;
            }
            catch
            {
                // Any exception while reading the digits returns false.
                return false;
            }            
        }

        /// <summary>
        /// 写入用户操作日志
        /// action: SetUserLog
        /// FKey：MD修改商品 BC修改收银员 QT其他
        /// FContent：MD：条码，商品名称 原数量,修改后数量;条码，商品名称 原数量,修改后数量...
        /// 如果状态为空值为MD,如果为False则为BC
        /// </summary>
        public static bool A_SetUserLog(string key, DataTable dtMaster, DataTable dtSlaver, System.Data.DataRow dr_pos, string sSendstr)
        {
            // Builds the log text from every line of dtSlaver and then dr_pos, each as a braced
            // item with code, name, quantity and amount. Items are joined by ';' and written once,
            // with sSendstr in front.
            string FItems = "";
            int iBatchID = 0;
            // The batch ID comes from the first master row's FBatchID, or is 0 when there are no
            // master rows.
            if (dtMaster != null && dtMaster.Rows.Count > 0)
            {
                iBatchID = CommFunc.ConvertDBNullToInt32(dtMaster.Rows[0]["FBatchID"]);
            }
            if (dtSlaver != null)
            {
                foreach (System.Data.DataRow dr in dtSlaver.Rows)
                {
                    if (FItems != "")
                        FItems += ";";
                    FItems += "{条码：" + CommFunc.ConvertDBNullToString(dr["mFCode"])
                        + ",名称：" + CommFunc.ConvertDBNullToString(dr["mFName"]) 
                        + ",数量：" + CommFunc.ConvertDBNullToString(dr["mFQty"]) 
                        + ",金额：" + CommFunc.ConvertDBNullToString(dr["mFActualAmount"]) + "}";
                }
            }
            if (dr_pos != null)
            {
                if (FItems != "")
                    FItems += ";";
                FItems += "{条码：" + CommFunc.ConvertDBNullToString(dr_pos["mFCode"])
                    + ",名称：" + CommFunc.ConvertDBNullToString(dr_pos["mFName"])
                    + ",数量：" + CommFunc.ConvertDBNullToString(dr_pos["mFQty"])
                    + ",金额：" + CommFunc.ConvertDBNullToString(dr_pos["mFActualAmount"]) + "}";
            }
            // With no lines at all, nothing is written and the method returns false.
            if (FItems == "")
                return false;
            try
            {
                // Each new row starts with FUploadFlag 0. The user is SysVar.iUserID and the time
                // is the server's Getdate().
                string sql = @"Insert into t_UserLog(FUserID,FDate,FKey,FContent,FUploadFlag,FBatchID) values (@FUserID,Getdate(),@FKey,@FContent,0,@FBatchID)";
                SqlParameterList mParameterList = new SqlParameterList();
                mParameterList.Add("@FUserID", SqlDbType.Int, SysVar.iUserID);
                mParameterList.Add("@FKey", SqlDbType.VarChar, key);
                mParameterList.Add("@FContent", SqlDbType.VarChar, sSendstr + FItems);
                mParameterList.Add("@FBatchID", SqlDbType.Int, iBatchID);

                DataHelperLocal.ExecuteSQL(sql, mParameterList.Get_List());
            }
            catch
            { }
            // An exception in the insert is caught above, so true means there was text to log, not
            // that the row was stored.
            return true;
        }
        /// <summary>
        /// 写入t_WebServiceLog
        /// </summary>
        /// <param name="FItemType">事务类型</param>
        /// <param name="FSendStr">执行的参数</param>
        /// <param name="FResultStr">执行的结果</param>
        /// <param name="FResultFlag">执行的结果 0 失败 1成功</param>
        public static bool WriteServiceLog(string FItemType, string FSendStr, string FResultStr, int FResultFlag)
        {
            // The next MInterID is the current maximum plus one, read in a separate statement
            // before the insert; an empty table starts at 1.
            string sql = "select isnull(Max(MInterID),0) + 1 from t_WebServiceLog";
            int KInterID = CommFunc.ConvertDBNullToInt32(DataHelperLocal.GetValue(sql));
            sql = @"INSERT INTO dbo.t_WebServiceLog( MInterID ,FDateTime ,FItemType ,FSendStr ,FResultStr ,FResultFlag)
            VALUES  ( @KInterID ,getdate() ,@FItemType ,@FSendStr ,@FResultStr ,@FResultFlag)";
            SqlParameterList mParameterList = new SqlParameterList();
            mParameterList.Add("@KInterID", SqlDbType.Int, KInterID);
            // FItemType is text bound as an Int parameter, so it must hold a whole number.
            // FResultFlag is bound as Bit, 0 or 1.
            mParameterList.Add("@FItemType", SqlDbType.Int, FItemType);
            mParameterList.Add("@FSendStr", SqlDbType.Text, FSendStr);
            mParameterList.Add("@FResultStr", SqlDbType.Text, FResultStr);
            mParameterList.Add("@FResultFlag", SqlDbType.Bit, FResultFlag);
            //执行添加操作的命令对象
            CommandInfo addcommand = new CommandInfo(sql, mParameterList.Get_List());
            List<CommandInfo> cmdList = new List<CommandInfo>();
            cmdList.Add(addcommand);

            if (DataHelperLocal.ExecuteSqlTran(cmdList) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 既写入t_WebServiceLog，又写入在Program目录下创建以日期命令的子文件夹，再创建事务类型
        /// </summary>
        /// <param name="FItemType">事务类型</param>
        /// <param name="FSendStr">执行的参数</param>
        /// <param name="FResultStr">执行的结果</param>
        /// <param name="FResultFlag">执行的结果 0 失败 1成功</param>
        public static bool WriteTRServiceLog(string KInterID, string FItemType, string FSendStr, string FResultStr, int FResultFlag)
        {
            // Unlike WriteServiceLog, the caller supplies MInterID. The request text goes to a
            // file, and the table keeps only that file's path.
            string sql = @"
            INSERT INTO dbo.t_WebServiceLog
                    ( MInterID ,FDateTime ,FItemType ,FSendStr ,FResultStr ,FResultFlag )
            VALUES  ( @KInterID ,getdate() ,@FItemType ,@FSendStr ,@FResultStr ,@FResultFlag ) 
            ";

            //创建目录
            string currentDateTime = System.Windows.Forms.Application.StartupPath + "\\" + DateTime.Now.ToString("yyyy-MM-dd");
            // Files go in a folder under the program's start-up directory named by today's date in
            // yyyy-MM-dd form, created on first use.
            if (!Directory.Exists(currentDateTime))
            {
                Directory.CreateDirectory(currentDateTime);
            }
            // 判断文件是否存在
            if (File.Exists(currentDateTime + "\\" + KInterID + "_" + FItemType + ".txt"))
            {
                File.Delete(currentDateTime + "\\" + KInterID + "_" + FItemType + ".txt");
            }
            // The file is named KInterID_FItemType.txt, so ID 42 and item type 7 give 42_7.txt; a
            // file already there under that name was deleted just before.
            string filePath = currentDateTime + "\\" + KInterID + "_" + FItemType + ".txt";
            // File.CreateText writes UTF-8, and WriteLine adds a line break after the text.
            StreamWriter sw = File.CreateText(filePath);
            sw.WriteLine(FSendStr);
            sw.Flush();
            sw.Close();

            // From here on, the path rather than the request text is what goes into FSendStr.
            FSendStr = filePath;

            SqlParameterList mParameterList = new SqlParameterList();
            mParameterList.Add("@KInterID", SqlDbType.Int, KInterID);
            mParameterList.Add("@FItemType", SqlDbType.Int, FItemType);
            mParameterList.Add("@FSendStr", SqlDbType.Text, FSendStr);
            mParameterList.Add("@FResultStr", SqlDbType.Text, FResultStr);
            mParameterList.Add("@FResultFlag", SqlDbType.Bit, FResultFlag);
            //执行添加操作的命令对象
            CommandInfo addcommand = new CommandInfo(sql, mParameterList.Get_List());
            List<CommandInfo> cmdList = new List<CommandInfo>();
            cmdList.Add(addcommand);

            if (DataHelperLocal.ExecuteSqlTran(cmdList) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Copies the string's UTF-16 code units byte for byte in the machine's memory order, two
        /// bytes per character: "AB" gives 4 bytes. No encoding step is involved, so GetString
        /// restores the text exactly.
        /// </summary>
        public static byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * sizeof(char)];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        /// <summary>
        /// Reverses GetBytes, turning each two bytes into one char. The byte count must be even,
        /// because BlockCopy copies all bytes.Length bytes into a buffer of bytes.Length / 2 chars
        /// and throws when they do not fit.
        /// </summary>
        public static string GetString(byte[] bytes)
        {

            char[] chars = new char[bytes.Length / sizeof(char)];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }
        /// <summary>
        /// 会员中心自已管理
        /// </summary>
        public int SetMemberInt_Amt(int hMemberID, string sCardNo, decimal hContAmount, decimal hIntegral, decimal dBillAmount, string hBillNumber)
        {
            // Sends one member points or stored-value change to the member service. It returns 1
            // on success and 0 on failure, showing a message box on either failure path.
            try
            {                
                // Gets a head-office bill number for the change; when none can be had,
                // GetBillNo_Rmo gives a seconds timestamp instead.
                string mBillNo = GetBillNo_Rmo("VIPDepositDH", "VIP_SpareJe", "FBillNo");
                // The local database only turns these constants into a one-row DataSet with these
                // column names. FDataType is fixed at 2, and the bill number and identifier are
                // the only quoted text values.
                string sql = @"Select {0} as FUserID,{1} as FClassID,{2} as FStockID,{3} as FMemberID,{4} as FBillAmount,{5} as FContAmount,{6} as FIntegral,2 as FDataType,'{7}' as FBillNo,{8} as FLinkType,'{9}' as FIdentify,{10} as FPosClassID";
                SysMemberService mSysMemberService = new SysMemberService();
                // Values fill {0} to {10} in order. FPosClassID is the head class of the current
                // class, from GetHeaQClassID.
                sql = string.Format(sql, new object[] { SysVar.iUserID, SysVar.iClassID, SysVar.iStockID, hMemberID, dBillAmount, hContAmount, hIntegral, mBillNo, SysVar.mVIP_LinkType, SysVar.sFIdentify, GetHeaQClassID(SysVar.iClassID) });

                DataSet dstT = DataHelperLocal.GetDataSet(sql);
                if (!mSysMemberService.SetMemberIntAmt(dstT))
                {
                    MessageBox.Show("会员增加积分失败，可能是远程服务器无法连接!");
                    return 0;
                }
                return 1;
            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.Message,"错误");
            }
            return 0;            
        }
        /// <summary>
        /// 根据客户好的过期时间，设置密文
        /// </summary>
        /// <param name="iTimeTotal">有效时间，天</param>
        public static void SetVerification(int iTimeTotal)
        {
            // Reads the stored licence text from Parameter_Pos as raw bytes, turns it back into a
            // string with GetString and decodes it with Encry. The decoded text is a JSON body
            // without braces, so braces are added before LitJson parses it.
            string sql = "select mFVerification from Parameter_Pos";
            object o = DataHelperLocal.GetValue(sql);

            String mVerification = SysFunction.GetString((byte[])o);
            String mTemp = Encry.Decode(mVerification);
            LitJson.JsonData m = LitJson.JsonMapper.ToObject("{" + mTemp + "}");

            // The SQL Server machine name is compared with the stored mHostname. The database
            // creation date read next is used only when new text is built.
            sql = "SELECT SERVERPROPERTY('MachineName')";
            o = DataHelperLocal.GetValue(sql);

            string mHostname = Convert.ToString(o);
            sql = "SELECT crdate FROM master.dbo.sysdatabases WHERE (name = 'AlvizaC8POS')";
            o = DataHelperLocal.GetValue(sql);

            string mCrdate = Convert.ToString(o);
            string mm = (m["mHostname"]).ToString();
            // On the same machine the stored, still-encoded text is kept as it is.
            if (mHostname == (m["mHostname"]).ToString())
            {
                SysVar.sVerification = mVerification;
            }
            else
            {

                // On another machine, new text is built: Start, First and Last become today, Times
                // 1, and TimeTotal the days passed in. It is only put in SysVar.sVerification
                // here; saveVerificationTimes is what writes it back to the database.
                string mDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                mVerification = string.Format("'mHostname':'{0}','mCrdate':'{1}','Start':'{2}','First':'{3}','Last':'{4}','Times':1,'TimeTotal':{5}", mHostname, mCrdate, mDate, mDate, mDate, iTimeTotal);
                mVerification = Encry.Encode(mVerification);
                SysVar.sVerification = mVerification;
            }
        }

        /// <summary>
        /// 根据KEY获得VERIFICATION
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string getVerification(string Key)
        {
            // Reads one key from the decoded licence text in SysVar.sVerification. When decoding,
            // parsing or the key lookup fails, it returns "30" for any key.
            try
            {
                string mTemp = Encry.Decode(SysVar.sVerification);
                LitJson.JsonData m = LitJson.JsonMapper.ToObject("{" + mTemp + "}");
                return (m[Key]).ToString();
            }
            catch
            {
                return "30";
            }
        }
        /// <summary>
        /// 已使用的天数
        /// </summary>
        /// <returns></returns>
        public static int getVerificationTimes()
        {
            // Times is set to 1 when SetVerification builds new text and goes up once for each new
            // day seen by saveVerificationTimes.
            return CommFunc.ConvertDBNullToInt32(getVerification("Times"));
        }
        /// <summary>
        /// 已使用的天数是否未超过有效天数
        /// </summary>
        /// <returns></returns>
        public static bool checkVerificationTimes()
        {
            //判断时间有效天数, false:过期
            try
            {
                // Records today first, so the first call on a new day counts that day before the
                // limit is checked.
                saveVerificationTimes();
                int times = getVerificationTimes();
                int totalTime = CommFunc.ConvertDBNullToInt32(getVerification("TimeTotal"));
                // Allows use while Times is at most TimeTotal: with TimeTotal 30, day 30 passes
                // and day 31 fails. Any exception reports false.
                if (!(times > totalTime))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 更改密文中的时间
        /// </summary>
        public static void saveVerificationTimes()
        {
            try
            {
                // Decodes the current text, counts a new day, and writes the result to the
                // database and then to SysVar. An exception stops the update before SysVar is
                // changed.
                string mTemp = Encry.Decode(SysVar.sVerification);                
                LitJson.JsonData m = LitJson.JsonMapper.ToObject("{" + mTemp + "}");                                

                //如果与最终日期不一样，则Times+1
                if ((m["Last"]).ToString() != System.DateTime.Now.ToString("yyyy-MM-dd"))
                {
                    // Any date other than Last adds one to Times: Last yesterday and Times 5 give
                    // Times 6, and a second call the same day changes nothing once Last is today.
                    m["Times"] = Convert.ToInt32((m["Times"]).ToString()) + 1;

                    //如果Last小于当前日期，则更改
                    if (Convert.ToDateTime((m["Last"]).ToString()) <= Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd")))
                    {
                        // Last only moves forward. A Last later than today keeps its value, though
                        // Times has still gone up by one.
                        m["Last"] = System.DateTime.Now.ToString("yyyy-MM-dd");
                    }
                }
                string resStr = LitJson.JsonMapper.ToJson(m);
                // Strips the outer braces LitJson writes, so the stored text has the brace-less
                // form SetVerification reads, then encodes it.
                mTemp = Encry.Encode(resStr.Substring(1, resStr.Length - 2));
                //更改库中授权信息

                string sql = @"update Parameter_Pos set mFVerification=@image";
                SqlParameterList mParameterList = new SqlParameterList();
                // Stored in the Image column as the UTF-16 bytes from GetBytes, the form
                // SetVerification reads back with GetString.
                mParameterList.Add("@image", SqlDbType.Image, GetBytes(mTemp));
                DataHelperLocal.ExecuteSQL(sql, mParameterList.Get_List());
                //更新到全局变量
                SysVar.sVerification = mTemp;
            }
            catch
            {

            }
        }

        /// <summary>
        /// 大类下班时，将小类的FOffWorkFlag=1下班状态设置是。
        /// </summary>
        public static void AutoOffWorkFlag()
        {
            // Any exception, including a null table from the remote query, ends the pass without a
            // message; updates already sent stay.
            try
            {
                string sql = ""; 
                // Reads from the head office the classes of this store that are still on duty
                // (FOffWorkFlag 0).
                sql = @"select * from Pr_PosClass where FOffWorkFlag=0 and FStockID=" + SysVar.iStockID.ToString();
                DataTable dt = RmoWebService.GetPosDataTableBySql(sql);
                sql = "";
                foreach (DataRow drT in dt.Rows)
                {
                    // A head-office class is set off duty once the local database holds any
                    // off-duty class whose FHeaQ_InterID points to it. The update is sent back to
                    // the head office.
                    sql = @"select * from Pr_PosClass where FOffWorkFlag=1 and FHeaQ_InterID=" + SysFunction.ConvertToInt(drT["KInterID"]).ToString();
                    DataTable dtT = DataHelperLocal.GetDataTable(sql);
                    if (dtT.Rows.Count > 0)
                    {
                        //更新小类下班状态=1
                        sql = "update Pr_PosClass set FOffWorkFlag=1 where KInterID=" + SysFunction.ConvertToInt(drT["KInterID"]).ToString();
                         RmoWebService.SetPosExecuteSQL(sql);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// 写入t_WebServiceLog--微信支付
        /// </summary>
        /// <param name="FSendStr">发送的文本</param>
        public static int WriteWxPayLog(string FSendStr, int iDataType, int hKInterID, bool bResult)
        {
            // With logging off, nothing is written and the ID passed in comes back unchanged, so
            // the later update call for it also returns at once.
            if (!SysVar.iSaveLogFlag)
                return hKInterID;
            if (FSendStr == null)
                FSendStr = "";
            //发送的文本数据存入数据库   
            string sql = "";
            int KInterID = 0;
            try
            {
                SqlParameterList mParameterList = new SqlParameterList();
                // Type 0 opens a log row with the next MInterID, FDataType and FItemType 1009 and
                // no result yet, and returns its ID. Any other type completes row hKInterID with
                // the result text and a flag of 1 for success or 0 for failure.
                if (iDataType == 0)
                {
                    sql = "select isnull(Max(MInterID),0) + 1 from t_WebServiceLog";
                    KInterID = CommFunc.ConvertDBNullToInt32(DataHelperLocal.GetValue(sql));
                    sql = string.Format(@"INSERT INTO dbo.t_WebServiceLog	
                    (MInterID, FUserID, FDateTime, FDataType, FItemType, FSendStr, FResultStr,FResultFlag)
                    VALUES  ({0} ,{1}, getdate() ,1009 ,1009 ,@FSendStr ,null,0)",
                            KInterID, SysVar.iUserID);
                    mParameterList.Add("@FSendStr", SqlDbType.Text, FSendStr);
                }
                else
                {
                    KInterID = hKInterID;
                    int iFlag = 0;
                    if (bResult) iFlag = 1;

                    // MInterID and the flag are formatted into the SQL text as numbers; only the
                    // result text is passed as a parameter.
                    sql = string.Format(@"Update dbo.t_WebServiceLog Set FResultStr =@FResultStr ,FResultFlag = {1} 
                        where MInterID ={0}",
                            hKInterID, iFlag);
                    // NUL characters are removed from the result text before it is stored.
                    mParameterList.Add("@FResultStr", SqlDbType.Text, FSendStr.Replace("\0", ""));
                }
                DataHelperLocal.ExecuteSQL(sql, mParameterList.Get_List());


            }
            catch
            {
            }
            // If the write throws, an ID is still returned: for an insert it is the computed ID
            // even though the row may be missing, or 0 if the ID query itself failed.
            return KInterID;
        }

        /// <summary>
        /// 获取新订单
        /// </summary>
        public string GetNewBillCount()
        {
            // Returns a caption such as 最新订单(3) for three new orders, or an empty string when
            // there are none. SetNewBillHint runs whenever the head office answers.
            string mHintCaption = "";


            // New orders of this store: every FStateID -1 order, and state 1 orders not yet
            // approved.
            string sql = @"SELECT Count(KInterID) as FNewBill FROM t_Mall_BillMaster where (FStateID = -1 Or FStateID = 1 and isnull(FApproveFlag,0) = 0) and FStockID = {0}";
            sql = string.Format(sql, SysVar.iStockID);
            DataTable dtMallBill = RmoWebService.GetPosDataTableBySql(sql);
            // Head office out of reach (no table): no count, the hint stays empty.
            if (dtMallBill == null) return mHintCaption;
            // A COUNT query returns one row, so Rows[0] is present whenever the table is.
            if (CommFunc.ConvertDBNullToInt32(dtMallBill.Rows[0]["FNewBill"]) > 0)
            {
                mHintCaption = "最新订单(" + CommFunc.ConvertDBNullToInt32(dtMallBill.Rows[0]["FNewBill"]).ToString() + ")";
            }
            SetNewBillHint();
            return mHintCaption;
        }
        /// <summary>
        /// 播放提示声音
        /// </summary>
        public static void Sound()
        {
            //Ding.wav"
            try
            {
                // The relative path is resolved against the process's current directory, and a
                // missing file plays nothing.
                string soundPath = @"Ding.wav";
                if (File.Exists(soundPath))
                {
                    // The flags are SND_ASYNC (0x1) and SND_FILENAME (0x20000): pszSound is a file
                    // name, and the call returns while the sound plays.
                    PlaySound(soundPath, 0, 0x00000001 | 0x00020000);
                    Thread.Sleep(0);
                }
            }
            catch { }
        }
        /// <summary>
        /// POS上更改最新订单提示日志
        /// </summary>
        public void SetNewBillHint()
        {
            //从BillMaster 找新单据

            string sql = "Select mFMallBillID From Parameter";
            // Parameter.mFMallBillID holds the highest mall order already announced. With no
            // Parameter row, nothing happens.
            DataTable dtParameter = DataHelperLocal.GetDataTable(sql);
            if (dtParameter.Rows.Count == 0) return;
            int iMaxKey = CommFunc.ConvertDBNullToInt32(dtParameter.Rows[0]["mFMallBillID"]);
            int iNewKey = 0;

            // Picks state-1 orders of this store newer than that ID that have at least one payment
            // row whose FPayID is in t_Mall_Payment. GROUP BY returns each order once, oldest
            // first.
            sql = @"SELECT a.KInterID FROM dbo.t_Mall_BillMaster AS a INNER JOIN
                   dbo.t_Mall_BillPayment AS b ON a.KInterID = b.MInterID  INNER JOIN
                   dbo.t_Mall_Payment as p ON b.FPayID = p.FItemID 
                   WHERE (a.FStateID = 1) and a.KInterID > {0} and a.FStockID = {1} Group by a.KInterID Order by a.KInterID";
            sql = string.Format(sql, iMaxKey, SysVar.iStockID);

            DataTable dtMallBill = RmoWebService.GetPosDataTableBySql(sql);
            // With no head-office answer or no new order, the stored ID stays and no sound plays.
            if (dtMallBill == null || dtMallBill.Rows.Count == 0) return;

            foreach (DataRow dr in dtMallBill.Rows)
            {
                iNewKey = CommFunc.ConvertDBNullToInt32(dr["KInterID"]);
                // Keeps the highest ID seen. With SysVar.iFMallPrinFlag set, each new order is
                // printed as it is reached.
                if (iNewKey > iMaxKey) iMaxKey = iNewKey;

                //是否打印卖场单据
                if (SysVar.iFMallPrinFlag)
                {
                    SysPrint mSysPrint = new SysPrint();
                    mSysPrint.PrintMallBill(iNewKey, false);
                }
            }
            // The WHERE only lets the stored ID rise, never fall.
            sql = string.Format(@"Update Parameter Set mFMallBillID = {0} where mFMallBillID < {0}", iMaxKey);
            DataHelperLocal.ExecuteSQL(sql);

            Sound();
        }

        /// <summary>
        /// Finds a GIVE_GOODS gift promotion for the line and returns the gift's product ID, or 0
        /// when none applies, with discountCount set to how many gifts to give. Item conditions
        /// (GOODS_IDS on przdm, GOODS_PRODUCTSIDS on fItemId) also need the quantity to reach the
        /// condition's nums. With isEditQty false the quantity must be an exact multiple of nums;
        /// with it true, any quantity of at least nums counts, in whole sets.
        /// </summary>
        public int GetPromotionPriceByConditon_num(int fItemId, decimal hQty, int przdm, ref int discountCount,bool isEditQty=false)
        {
            decimal dInPrice = 0;
            string sql = @"select * from corecmspromotion where (type = 1) and startTime <= GetDate() and endTime  >= GetDate() and isEnable =1 " +
                    " and isdel = 0 and (storeScope like '%" + SysVar.userStoreId.ToString() + "%' or storeScope='[all]')  and (results like  '%GIVE_GOODS%' )   Order by sort Asc";
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                List<ConditonParam> listResults = new List<ConditonParam>();
                for (int i = 0; i < dtPitem.Rows.Count; i++)
                {
                    string conditions = dtPitem.Rows[i]["conditions"].ToString();
                    object conditionalType = dtPitem.Rows[i]["conditionalType"];
                    if (conditionalType == DBNull.Value)
                    {
                        conditionalType = "OR";
                    }
                    List<PromotionCondition> listConditions = JsonConvert.DeserializeObject<List<PromotionCondition>>(conditions);
                    if (conditionalType.ToString().ToLower() == "or")
                    {
                        foreach (var item in listConditions)
                        {
                            bool isEq = false;
                            // GOODS_ALL matches without setting discountCount, which then keeps
                            // the caller's value when it is multiplied below.
                            if (item.code.Equals("GOODS_ALL"))
                            {
                                isEq = true;
                            }                            
                            else if (item.code.Equals("GOODS_IDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.goodsId.Contains(przdm.ToString()))
                                {
                                    isEq = true;
                                }
                                if (!isEditQty)
                                {
                                    // Exact multiples only: nums 3 with quantity 6 gives 2 sets,
                                    // and quantity 7 fails.
                                    if (isEq && hQty % cp.nums == 0)
                                    {
                                        isEq = true;
                                        discountCount = Convert.ToInt32(hQty / cp.nums);
                                    }
                                    else
                                        isEq = false;
                                }
                                else {
                                    // Whole sets: quantity 7 with nums 3 gives 7 / 3 = 2 by
                                    // integer division. Convert.ToInt32 of the ratio rounds rather
                                    // than cuts, but the hQty >= nums test still rules out
                                    // quantities below nums.
                                    if (isEq && Convert.ToInt32(hQty / cp.nums)>0 && hQty >= cp.nums)
                                    {
                                        isEq = true;
                                        discountCount = Convert.ToInt32(hQty) / cp.nums;
                                    }
                                    else
                                        isEq = false;
                                }
                            }
                            else if (item.code.Equals("GOODS_PRODUCTSIDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.productsId.Contains(fItemId.ToString()))
                                {
                                    isEq = true;
                                }
                                if (!isEditQty)
                                {
                                    if (isEq && hQty % cp.nums == 0)
                                    {
                                        isEq = true;
                                        discountCount = Convert.ToInt32(hQty / cp.nums);
                                    }
                                    else
                                        isEq = false;
                                }
                                else
                                {
                                    if (isEq && Convert.ToInt32(hQty / cp.nums) > 0 && hQty >= cp.nums)
                                    {
                                        isEq = true;
                                        discountCount = Convert.ToInt32(hQty) / cp.nums;
                                    }
                                    else
                                        isEq = false;
                                }
                            }
                            else if (item.code.Equals("USER_GRADE"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.grades))
                                {
                                    string[] grades = cp.grades.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    if (SysVar.member != null && grades.Contains(SysVar.member.grade.ToString()))
                                    {
                                        isEq = true;
                                    }
                                }
                            }
                            if (isEq)
                            {
                                if (dtPitem.Rows[i]["results"] == DBNull.Value)
                                {
                                    continue;
                                }
                                string results = dtPitem.Rows[i]["results"].ToString();
                                List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                                if (listResult != null && listResult.Count > 0)
                                {
                                    // A matching promotion whose first result is not GIVE_GOODS is
                                    // passed over, and the next condition is tried.
                                    if (listResult[0].code != "GIVE_GOODS")
                                    {
                                        continue;
                                    }
                                    // The gift result's nums is the gift count per set, and its
                                    // productsId is one product ID: 1 gift per set with 2 sets
                                    // gives discountCount 2. Convert.ToInt32 throws if productsId
                                    // is not a whole number.
                                    ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(listResult[0].parameters);
                                    discountCount =Convert.ToInt32( cp.nums * discountCount);
                                    return Convert.ToInt32(cp.productsId);
                                }
                            }
                        }
                    }
                    else if (conditionalType.ToString().ToLower() == "and")
                    {
                        bool isEqAll = true;
                        foreach (var item in listConditions)
                        {
                            bool isEq = false;
                            if (item.code.Equals("GOODS_ALL"))
                            {
                                isEq = true;
                            }                           
                            else if (item.code.Equals("GOODS_IDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.goodsId.Contains(przdm.ToString()))
                                {
                                    isEq = true;
                                }
                                if (!isEditQty)
                                {
                                    if (isEq && hQty % cp.nums == 0)
                                    {
                                        isEq = true;
                                        discountCount = Convert.ToInt32(hQty / cp.nums);
                                    }
                                    else
                                        isEq = false;
                                }
                                else
                                {
                                    // Here the ratio is cut by a cast: quantity 7 with nums 3
                                    // gives 2, and a quantity below nums gives 0 and fails.
                                    if (isEq && (int)(hQty / cp.nums) > 0)
                                    {
                                        isEq = true;
                                        discountCount = (int)(hQty / cp.nums);
                                    }
                                    else
                                        isEq = false;
                                }
                            }
                            else if (item.code.Equals("USER_GRADE"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.grades))
                                {
                                    string[] grades = cp.grades.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    if (SysVar.member != null && grades.Contains(SysVar.member.grade.ToString()))
                                    {
                                        isEq = true;
                                    }
                                }
                            }
                            else if (item.code.Equals("GOODS_PRODUCTSIDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (cp.productsId.Contains(fItemId.ToString()))
                                {
                                    isEq = true;
                                }
                                if (!isEditQty)
                                {
                                    if (isEq && hQty % cp.nums == 0)
                                    {
                                        isEq = true;
                                        discountCount = Convert.ToInt32(hQty / cp.nums);
                                    }
                                    else
                                        isEq = false;
                                }
                                else
                                {
                                    if (isEq && Convert.ToInt32(hQty / cp.nums) > 0 && hQty >= cp.nums)
                                    {
                                        isEq = true;
                                        discountCount = Convert.ToInt32(hQty) / cp.nums;
                                    }
                                    else
                                        isEq = false;
                                }
                            }
                            if (!isEq)
                            {
                                isEqAll = false;
                                break;
                            }
                        }
                        // Every condition held, and discountCount holds the sets counted by the
                        // last item condition checked.
                        if (isEqAll)
                        {
                            if (dtPitem.Rows[i]["results"] == DBNull.Value)
                            {
                                continue;
                            }
                            string results = dtPitem.Rows[i]["results"].ToString();
                            List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                            if (listResult != null && listResult.Count > 0)
                            {
                                if (listResult[0].code != "GIVE_GOODS")
                                {
                                    continue;
                                }
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(listResult[0].parameters);
                                discountCount = Convert.ToInt32(cp.nums * discountCount);
                                return Convert.ToInt32(cp.productsId);
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Collects ADDPRICE_GOODS offers. goodsId is matched against GOODS_IDS lists and hFItemIDs
        /// against GOODS_PRODUCTSIDS lists. It returns the offer entries of every qualifying
        /// promotion, one per productsId, or an empty list when there are no such promotions.
        /// </summary>
        public List<ConditonParam> GetPromotionPriceByConditon_addPrice(List<int> goodsId,List<int> hFItemIDs)
        {
            decimal dInPrice = 0;
            string sql = @"select * from corecmspromotion where (type = 1) and startTime <= GetDate() and endTime  >= GetDate() and isEnable =1 " +
                    " and isdel = 0 and results like  '%ADDPRICE_GOODS%' and  (storeScope like '%" + SysVar.userStoreId.ToString() + "%' or storeScope='[all]') Order by sort Asc";
            DataTable dtPitem = DataHelperLocal.GetDataTable(sql);
            if (dtPitem.Rows.Count > 0)
            {
                List<ConditonParam> listResults = new List<ConditonParam>();
                for (int i = 0; i < dtPitem.Rows.Count; i++)
                {
                    string conditions = dtPitem.Rows[i]["conditions"].ToString();
                    object conditionalType = dtPitem.Rows[i]["conditionalType"];
                    if (conditionalType == DBNull.Value)
                    {
                        conditionalType = "OR";
                    }
                    List<PromotionCondition> listConditions = JsonConvert.DeserializeObject<List<PromotionCondition>>(conditions);
                    if (conditionalType.ToString().ToLower() == "or")
                    {
                        foreach (var item in listConditions)
                        {
                            bool isEq = false;
                            if (item.code.Equals("GOODS_ALL"))
                            {
                                isEq = true;
                            }
                            else if (item.code.Equals("GOODS_IDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.goodsId))
                                {
                                    List<int> goodsIds = new List<int>();
                                    // Lists are split on commas and parsed as whole numbers,
                                    // skipping parts that do not parse. Matching here is exact, so
                                    // ID 12 does not match a list holding 123.
                                    string[] ids = cp.goodsId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (var str in ids)
                                    {
                                        if (int.TryParse(str, out int number))
                                        {
                                            goodsIds.Add(number);
                                        }
                                        else
                                        {
                                             continue;
                                        }
                                    }                                    
                                    // One ID shared between the list and the argument is enough.
                                    bool exitsGood = goodsIds.Intersect(goodsId).Any();
                                    if(exitsGood)
                                        isEq = true;
                                }                                                               
                            }                            
                            else if (item.code.Equals("USER_GRADE"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.grades))
                                {
                                    string[] grades = cp.grades.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    if (SysVar.member != null && grades.Contains(SysVar.member.grade.ToString()))
                                    {
                                        isEq = true;
                                    }
                                }
                            }
                            else if (item.code.Equals("GOODS_PRODUCTSIDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.productsId))
                                {
                                    List<int> productsIds = new List<int>();
                                    string[] ids = cp.productsId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (var str in ids)
                                    {
                                        if (int.TryParse(str, out int number))
                                        {
                                            productsIds.Add(number);
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    bool exitsGood = productsIds.Intersect(hFItemIDs).Any();
                                    if (exitsGood)
                                        isEq = true;
                                }
                            }
                            if (isEq)
                            {
                                if (dtPitem.Rows[i]["results"] == DBNull.Value)
                                {
                                    continue;
                                }
                                string results = dtPitem.Rows[i]["results"].ToString();
                                List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                                if (listResult != null && listResult.Count > 0)
                                {
                                    if (listResult[0].code != "ADDPRICE_GOODS")
                                    {
                                        continue;
                                    }
                                    List<ConditonParam> cListp = JsonConvert.DeserializeObject<List<ConditonParam>>(listResult[0].parameters);
                                    if (cListp.Count > 0)
                                    {
                                        // In OR mode, the first condition that yields offers adds
                                        // them and ends this promotion's loop. An empty offer list
                                        // lets later conditions try again.
                                        listResults.AddRange(cListp);                                       
                                        break;
                                    }
                                    
                                }
                            }
                        }
                    }
                    else if (conditionalType.ToString().ToLower() == "and")
                    {
                        bool isEqAll = true;
                        foreach (var item in listConditions)
                        {
                            bool isEq = false;
                            if (item.code.Equals("GOODS_ALL"))
                            {
                                isEq = true;
                            }
                            else if (item.code.Equals("GOODS_IDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.goodsId))
                                {
                                    List<int> goodsIds = new List<int>();
                                    string[] ids = cp.goodsId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (var str in ids)
                                    {
                                        if (int.TryParse(str, out int number))
                                        {
                                            goodsIds.Add(number);
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    bool exitsGood = goodsIds.Intersect(goodsId).Any();
                                    if (exitsGood)
                                        isEq = true;
                                }
                            }
                            else if (item.code.Equals("USER_GRADE"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);                               
                                if (!string.IsNullOrEmpty(cp.grades))
                                {
                                    string[] grades = cp.grades.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    if (SysVar.member != null && grades.Contains(SysVar.member.grade.ToString()))
                                    {
                                        isEq = true;
                                    }
                                }
                            }
                            else if (item.code.Equals("GOODS_PRODUCTSIDS"))
                            {
                                ConditonParam cp = JsonConvert.DeserializeObject<ConditonParam>(item.parameters);
                                if (!string.IsNullOrEmpty(cp.productsId))
                                {
                                    List<int> productsIds = new List<int>();
                                    string[] ids = cp.productsId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (var str in ids)
                                    {
                                        if (int.TryParse(str, out int number))
                                        {
                                            productsIds.Add(number);
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    bool exitsGood = productsIds.Intersect(hFItemIDs).Any();
                                    if (exitsGood)
                                        isEq = true;
                                }
                            }
                            if (!isEq)
                            {
                                isEqAll = false;
                                break;
                            }
                        }
                        if (isEqAll)
                        {
                            if (dtPitem.Rows[i]["results"] == DBNull.Value)
                            {
                                continue;
                            }
                            string results = dtPitem.Rows[i]["results"].ToString();
                            List<PromotionResult> listResult = JsonConvert.DeserializeObject<List<PromotionResult>>(results);
                            if (listResult != null && listResult.Count > 0)
                            {
                                if (listResult[0].code != "ADDPRICE_GOODS")
                                {
                                    continue;
                                }
                                List<ConditonParam> cListp = JsonConvert.DeserializeObject<List<ConditonParam>>(listResult[0].parameters);
                                if (cListp.Count > 0)
                                {
                                    // In AND mode, the offers are added once when every condition
                                    // holds.
                                    listResults.AddRange(cListp);                                    
                                }
                            }
                        }
                    }
                }
                // Entries with the same productsId keep the first one, which comes from the
                // earliest promotion in sort order, so that promotion's add-price wins.
                var list = listResults
                    .GroupBy(p => p.productsId)               
                    .Select(g => g.First())                   
                    .ToList();
                return list;
            }
            else
                return new List<ConditonParam>();
        }
    }
}
