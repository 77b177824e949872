/*
 * Downloads promotion, price-adjustment and gift documents from a remote web service into the
 * local SQL Server database of a point-of-sale terminal, and saves member, user and user-right
 * rows passed to it. GetPosBillDataDs builds a request from local tables, hands it to
 * RmoWebService and marks local swap rows as sent. The A_GetPosBase methods use it to list
 * document IDs, and the matching A_SetPosBase methods fetch each document's rows, upsert them in
 * one transaction and rebuild its swap count row. A_SetDataExchange stores the highest ID and
 * modify time per data type in B_UpdateTimeEx, which GetPosBaseDataDs reads back into its request.
 * Error text gathered in the static sHandlerErr goes to a daily log file, and SetErrToServer
 * uploads it.
 */
using BaseLib;
using Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Has only static members, so every caller in the terminal shares one error buffer and reads
    /// the same SysVar settings for stock, client and identity.
    /// </summary>
    public class SysDownRmoData
    {
        /// <summary>
        /// Error text gathered across a run. HandlerErrRmo appends to it and A_DownSalesPro empties
        /// it before its three downloads. SetErrToServer empties it only when the upload reports
        /// success, so text from a failed upload stays until the next successful upload or the next
        /// A_DownSalesPro.
        /// </summary>
        public static string sHandlerErr;
        /// <summary>
        /// 下载公共资料
        /// </summary>
        /// <param name="FItemID">下载方案ID</param>
        /// <param name="FPageIndex">数据包页码</param>
        /// <param name="FTableName">表名</param>
        /// <returns></returns>
        public static System.Data.DataSet GetPosBaseDataDs(int FItemID, int FPageIndex, string FTableName)
        {
            // Any exception, whether from the local query or from the web service call, ends in a
            // null return. A caller therefore sees the same null for a failure and for a missing
            // URL.
            try
            {
                // With no web service URL configured, the method returns before touching the local
                // database, so no tracking row is created in that case.
                if (SysVar.sWebServiceUrl == "")
                {
                    return null;
                }

                // The batch first makes sure B_UpdateTimeEx has a row for this item, seeding it
                // with a zero last ID and a zero modify time. It then returns one row that joins
                // the stored FLastID and FModifyTime, renamed FLastTime, with the page index and
                // this terminal's user, stock, link type and identity. The stored values are the
                // ones A_SetDataExchange writes after a successful save, so a new item starts from
                // zero.
                string sql = @"if not exists(SELECT * FROM B_UpdateTimeEx where FItemID = @FItemID)
                begin
	                Insert into B_UpdateTimeEx(FItemID,FTableName,FLastID,FLastTime,FModifyTime)
	                values(@FItemID,@FTableName,0,'1900-01-01',0)
                end 
                Select FItemID,FLastID,FModifyTime as FLastTime,@FPageIndex as FPageIndex,
                @FUserID as FUserID,@FStockID as FStockID,@FLinkType as FLinkType,@FIdentify as FIdentify 
                From B_UpdateTimeEx Where FItemID = @FItemID";

                // Stock, user, link type and identity come from SysVar, so the request describes
                // this terminal as it is configured.
                SqlParameterList p = new SqlParameterList();
                p.Add("@FItemID", SqlDbType.Int, FItemID);
                p.Add("@FPageIndex", SqlDbType.Int, FPageIndex);
                p.Add("@FTableName", SqlDbType.VarChar, FTableName);
                p.Add("@FStockID", SqlDbType.Int, SysVar.iStockID);
                p.Add("@FUserID", SqlDbType.Int, SysVar.iClientPosID);
                p.Add("@FLinkType", SqlDbType.Int, SysVar.mVIP_LinkType);
                p.Add("@FIdentify", SqlDbType.VarChar, SysVar.sFIdentify);

                // ds holds the one-row request table. It is passed to
                // RmoWebService.GetPosBaseData, and that call's reply is returned unchanged.
                DataSet ds = DataHelperLocal.GetDataSet(sql, p.Get_List());

                DataSet dsR = RmoWebService.GetPosBaseData(ds);

                return dsR;
            }
            catch (Exception) { return null; }

        }

        /// <summary>
        /// 取得POS当前可用业务单据
        /// </summary>
        /// <param name="FDataType">业务单据类型25221订单 104调价单 102 促销单 108班次结 110盘点明细 112盘点合计 106赠品</param>
        /// <param name="KInterID">对应各单据的业务ID</param>
        /// <returns></returns>
        public static System.Data.DataSet GetPosBillDataDs(int FDataType, int KInterID)
        {
            // An exception anywhere, including in the local marking updates after a reply has
            // arrived, ends in null, and the caller then discards the reply.
            try
            {
                if (SysVar.sWebServiceUrl == "") return null;

                // The batch returns two result sets. The first is one request row with the client
                // ID, identity, data type, stock and KInterID. The second lists pending swap rows,
                // where FSwapFlag is null or 0, from the table chosen by the data type: 102
                // SalesPromotionSwap, 104 SalesPriceAdjustSwap, 106 Pr_LargessSwap. Any other
                // type, such as the 103, 105 and 107 used by the save methods, gets a single row
                // of zeros.
                string sql = @"SELECT @FClientPosID as FClientPosID,@FIdentify as FIdentify,@FDataType as FDataType,@FStockID as FStockID,@KInterID as KInterID
                if (@FDataType = 102)
                begin                    
					SELECT MInterID, FDetailCount FROM SalesPromotionSwap WHERE (ISNULL(FSwapFlag, 0) = 0)
                end 
                else if (@FDataType = 104)
                begin
					SELECT MInterID, FDetailCount FROM SalesPriceAdjustSwap WHERE (ISNULL(FSwapFlag, 0) = 0)
                end 
                else if (@FDataType = 106)
                begin
					SELECT MInterID, FDetailCount FROM Pr_LargessSwap WHERE (ISNULL(FSwapFlag, 0) = 0)
                end 
                else 
                begin 
                    SELECT 0 as MInterID, 0 as FDetailCount 
                end";

                SqlParameterList p = new SqlParameterList();
                p.Add("@FDataType", SqlDbType.Int, FDataType);
                p.Add("@FClientPosID", SqlDbType.Int, SysVar.iClientPosID);
                p.Add("@FIdentify", SqlDbType.VarChar, SysVar.sFIdentify);
                p.Add("@FStockID", SqlDbType.Int, SysVar.iStockID);
                p.Add("@KInterID", SqlDbType.Int, KInterID);

                // Both local result sets go to RmoWebService.GetPosBillData inside ds. Callers
                // read only the reply dsR, while ds.Tables[1] is kept here for the marking step.
                DataSet ds = DataHelperLocal.GetDataSet(sql, p.Get_List());
                DataSet dsR = RmoWebService.GetPosBillData(ds);

                sql = "";
                // Pending rows are marked FSwapFlag = 1 only after a non-null reply, which leaves
                // them out of the next request. For example, if SalesPromotionSwap has unsent rows
                // for MInterID 5 and 9, a call with type 102 sends both and then sets both flags
                // to 1. A null reply leaves both at 0 for the next attempt.
                if(dsR!=null)
                {
                    System.Data.DataTable dtInterID = ds.Tables[1];
                    foreach (System.Data.DataRow row in dtInterID.Rows)
                    {
                        if (FDataType == 102)
                        {
                            // The ID is formatted into the statement text. Each row is updated by
                            // its own ExecuteSQL call, and there is no transaction around the
                            // loop.
                            sql = string.Format("Update SalesPromotionSwap Set FSwapFlag = 1 where MInterID = {0}", CommFunc.ConvertDBNullToInt32(row["MInterID"]));
                        }
                        else if (FDataType == 104)
                        {
                            sql = string.Format("Update SalesPriceAdjustSwap Set FSwapFlag = 1 where MInterID = {0}", CommFunc.ConvertDBNullToInt32(row["MInterID"]));
                        }
                        else if (FDataType == 106)
                        {
                            sql = string.Format("Update Pr_LargessSwap Set FSwapFlag = 1 where MInterID = {0}", CommFunc.ConvertDBNullToInt32(row["MInterID"]));
                        }
                        DataHelperLocal.ExecuteSQL(sql);
                    }
                }

                return dsR;
            }
            catch (Exception ) { return null; }

        }

        /// <summary>
        /// 下载促销方案(Pr_LargessK 与 Pr_Largess)
        /// </summary>
        /// <param name="isDelete">删除标志</param>
        /// <returns></returns>
        public static string A_DownSalesPro(bool isDelete)
        {
            // sTable ends up holding this run's error text, not a table name.
            string sTable = "";
            try
            {
                // Clearing the buffer first makes the returned text and the upload cover only this
                // run. Promotions are downloaded first, then price adjustments, then gifts. All
                // three share one try block, so an exception escaping one skips the ones after it.
                sHandlerErr = "";
                A_GetPosBase_SalesPromotion(false);
                A_GetPosBase_SalesPriceAdjust(false);
                A_GetPosBase_Pr_Largess(false);
            }
            catch { }
            // The text is copied before SetErrToServer runs, because a successful upload empties
            // sHandlerErr.
            sTable = sHandlerErr;
            SetErrToServer();
            return sTable;
        }

        /// <summary>
        /// Adds sErr to sHandlerErr and to a text file for the current day in the log folder beside
        /// the executable. An empty string does nothing. The buffer is updated before the file is
        /// written, so a swallowed file error still leaves the text in the buffer.
        /// </summary>
        public static void HandlerErrRmo(string sErr)
        {
            if (sErr == "") return;
            sHandlerErr += sErr;

            try
            {
                string sFile = System.Windows.Forms.Application.StartupPath + "\\log\\";
                if (!System.IO.Directory.Exists(sFile))
                {
                    System.IO.Directory.CreateDirectory(sFile);
                }
                // Once dashes and spaces are removed, the string starts with the year, month and
                // day digits. The first eight characters become the file name, so each day gets
                // its own yyyyMMdd.txt, and the time part never reaches the name.
                string dt = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Trim().Replace("/", "").Replace(":", "").Replace(" ", "").Replace("-", "");
                string filename = dt.ToString().Substring(0, 8);
                sFile = sFile + filename + ".txt";
                // An existing day file is appended to, and a missing one is created. sErr is
                // written with no line break added, so callers must supply their own separators.
                if (System.IO.File.Exists(sFile))
                {
                    System.IO.StreamWriter srWriter = System.IO.File.AppendText(sFile);
                    srWriter.Write(sErr);
                    srWriter.Close();
                }
                else
                {
                    System.IO.StreamWriter swWriter = new System.IO.StreamWriter(sFile);
                    swWriter.Write(sErr);
                    swWriter.Close();
                }
            }
            catch { }
        } 

        /// <summary>
        /// POS上传错误到服务器
        /// </summary>
        public static void SetErrToServer()
        {
            // Nothing is sent while the buffer is empty.
            if (sHandlerErr == "") return;
            try
            {
                // The query with where 1 = 0 returns no rows, only the column layout of
                // t_WebServiceLog, which then serves as a blank table for one log row. A null
                // result ends the method and keeps the buffer.
                System.Data.DataTable dt = RmoWebService.GetPosDataTableBySql("Select * from t_WebServiceLog where 1 = 0");
                if (dt == null)
                {
                    return;
                }

                // The table name "1" must match the key added to ht below, which pairs this table
                // with the select statement given to SaveDataEx.
                dt.TableName = "1";
                System.Data.DataRow dr = dt.NewRow();
                dr["FDateTime"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The row carries a data type of -88 and the whole buffered text. FResultStr joins
                // the class ID and stock ID with a comma; for example, class 3 and stock 12 give
                // "3,12".
                dr["FDataType"] = -88;
                dr["FSendStr"] = sHandlerErr;
                dr["FResultStr"] = SysVar.iClassID.ToString() + "," + SysVar.iStockID.ToString();
                dr["FResultFlag"] = 1;

                dt.Rows.Add(dr);

                System.Data.DataSet newDs = new System.Data.DataSet();
                newDs.Tables.Add(dt.Copy());

                string selectSQL = "select * from t_WebServiceLog";
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht.Add("1", selectSQL);

                // A return of 0 counts as success and empties the buffer. Any other value keeps
                // the buffer and passes it to SysClass.HandlerErr.
                if (RmoWebService.SaveDataEx(newDs, ht) == 0)
                {
                    sHandlerErr = "";
                }
                else
                {
                    SysClass.HandlerErr(sHandlerErr);
                }

            }
            catch (Exception err)
            {
                // An exception keeps the buffer and reports it with the exception message
                // appended.
                SysClass.HandlerErr(sHandlerErr + err.Message);
            }
        } 
       

        /// <summary>
        /// 下载促销
        /// </summary>
        /// <param name="isDelete"></param>
        /// <returns></returns>
        public static string A_GetPosBase_SalesPromotion(bool isDelete)
        {
            // Type 102 with ID 0 asks for the list of promotion documents. Each row in the reply's
            // first table with a KInterID above zero is fetched and saved in turn. A null reply,
            // or a KInterID of zero or below, is skipped without adding error text, and the method
            // returns an empty string whenever it returns.
            DataSet ds = GetPosBillDataDs(102, 0);
            if (ds == null)
            {
                return "";
            }
            DataTable tb = ds.Tables[0];
            int KInterID = 0;
            string sql = "";
            foreach (DataRow row in tb.Rows)
            {
                KInterID = 0;
                // Each document gets its own A_SetPosBase_SalesPromotion call, which catches its
                // own errors, so one failed document does not stop the rest.
                KInterID = CommFunc.ConvertDBNullToInt32(row["KInterID"]);
                if(KInterID > 0) A_SetPosBase_SalesPromotion(KInterID);                
            }
            return "";
        }

        /// <summary>
        /// 下载调价，这里是单品多价
        /// </summary>
        /// <param name="isDelete"></param>
        /// <returns></returns>
        public static string A_GetPosBase_SalesPriceAdjust(bool isDelete)
        {
            // Follows the promotion download: type 104 lists price-adjustment documents, and each
            // positive KInterID goes to A_SetPosBase_SalesPriceAdjust.
            DataSet ds = GetPosBillDataDs(104, 0);
            if (ds == null)
            {
                return "";
            }
            DataTable tb = ds.Tables[0];
            int KInterID = 0;
            string sql = "";
            foreach (DataRow row in tb.Rows)
            {
                KInterID = 0;
                KInterID = CommFunc.ConvertDBNullToInt32(row["KInterID"]);
                if (KInterID > 0) A_SetPosBase_SalesPriceAdjust(KInterID);
            }
            return "";
        }

        public static string A_GetPosBase_Pr_Largess(bool isDelete)
        {
            // Gift documents are listed with type 106, and each positive KInterID is saved by
            // A_SetPosBase_Pr_Largess.
            DataSet ds = GetPosBillDataDs(106, 0);
            if (ds == null) return "";

            DataTable tbK = ds.Tables[0];
            int KInterID = 0;

            foreach (DataRow row in tbK.Rows)
            {
                KInterID = 0;
                KInterID = CommFunc.ConvertDBNullToInt32(row["KInterID"]);
                if (KInterID > 0) A_SetPosBase_Pr_Largess(KInterID);
            }
            // SysClass.SetSalesPromFlag runs once whenever the reply listed at least one row,
            // whether or not the saves succeeded.
            if (tbK.Rows.Count > 0) SysClass.SetSalesPromFlag();

            return "";
        }

        //促销
        public static bool A_SetPosBase_SalesPromotion(int mKInterID)
        {
            // Returns true only when the detail rows were saved and the swap row was rebuilt. An
            // exception is logged with the table name and yields false.
            bool Flag = false;
            try
            {
                string sql = "";

                // Type 103 with the document ID asks for that promotion's detail rows, which
                // arrive in the reply's first table.
                DataSet ds = GetPosBillDataDs(103, mKInterID);
                if (ds == null) return false;

                DataTable tb = ds.Tables[0];

                SqlParameterList p;
                List<CommandInfo> list = new List<CommandInfo>();

                // Upsert keyed on MEntryID: a new entry is inserted and an existing one has every
                // other column overwritten. Downloading the same document twice therefore leaves
                // one row per entry.
                sql = @"if not EXISTS(Select MEntryID from SalesPromotion where MEntryID = @MEntryID)
                        begin 
                            insert SalesPromotion(MEntryID, MInterID, mStID, mTime_Begin, mTime_End, mFitemID, mUnitID, 
                            mState, mSp_Price, mSp_Qty, mSPtype, SPshsj)values(@MEntryID, @MInterID, @mStID, 
                            @mTime_Begin, @mTime_End, @MFitemID, @mUnitID, @mState, @mSp_Price, @mSp_Qty, @mSPtype, @SPshsj)
                        End else begin
                            update SalesPromotion set MInterID=@MInterID, mStID=@mStID, mTime_Begin=@mTime_Begin, mTime_End=@mTime_End, 
                            mFitemID=@MFitemID, mUnitID=@mUnitID, mState=@mState, mSp_Price=@mSp_Price, mSp_Qty=@mSp_Qty, mSPtype=@mSPtype, 
                            SPshsj=@SPshsj where MEntryID=@MEntryID
                        end";
                // One command per detail row is queued, and ExecuteSqlTran runs the whole list, so
                // the document is written as one unit.
                foreach (DataRow row in tb.Rows)
                {
                    p = new SqlParameterList();
                    p.Add("@MEntryID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["MEntryID"]));
                    p.Add("@MInterID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["MInterID"]));
                    p.Add("@mStID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["mStID"]));
                    p.Add("@mTime_Begin", SqlDbType.DateTime, CommFunc.ConvertDBNullToDateTime(row["mTime_Begin"]));
                    p.Add("@mTime_End", SqlDbType.DateTime, CommFunc.ConvertDBNullToDateTime(row["mTime_End"]));
                    p.Add("@MFitemID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["MFitemID"]));
                    p.Add("@mUnitID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["mUnitID"]));
                    p.Add("@mState", SqlDbType.Bit, CommFunc.ConvertDBNullToBool(row["mState"]));
                    p.Add("@mSp_Price", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["mSp_Price"]));
                    p.Add("@mSp_Qty", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["mSp_Qty"]));
                    p.Add("@mSPtype", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["mSPtype"]));
                    p.Add("@SPshsj", SqlDbType.DateTime, CommFunc.ConvertDBNullToDateTime(row["SPshsj"]));

                    CommandInfo cmdi = new CommandInfo(sql, p.Get_List());

                    list.Add(cmdi);
                }
                // On a result above zero, the document's swap row is rebuilt: the old row is
                // deleted and a new one holds the count of all SalesPromotion entries with that
                // MInterID, with FSwapFlag 0. For example, three entries for document 57 give (57,
                // 3, 0), which the next GetPosBillDataDs(102, 0) lists as pending. If no entry has
                // that MInterID, the old row is removed and none is inserted. A result of zero or
                // below logs the document ID instead.
                if (DataHelperLocal.ExecuteSqlTran(list)>0)
                {
                    sql = string.Format(@"Delete from SalesPromotionSwap where MInterID = {0}
                        Insert into SalesPromotionSwap(MInterID, FDetailCount, FSwapFlag)
                        SELECT MInterID, COUNT(MEntryID) AS FDetailCount,0 as FSwapFlag
                        FROM dbo.SalesPromotion Where MInterID = {0} GROUP BY MInterID", mKInterID);
                    DataHelperLocal.ExecuteSQL(sql);
                    Flag = true;
                }else
                {
                    SysClass.HandlerErr("表名[SalesPromotion]保存错误:" + mKInterID.ToString());
                }
            }
            catch (Exception e) {
                SysClass.HandlerErr("表名[SalesPromotion]保存错误:" +e.Message);
            }
            return Flag;
        }

        //保存调价单
        public static bool A_SetPosBase_SalesPriceAdjust(int mKInterID)
        {
            // Same flow as the promotion save, using type 105 to fetch the detail rows and
            // SalesPriceAdjust as the target table.
            bool Flag = false;

            try
            {
                string sql = "";
                DataSet ds = GetPosBillDataDs(105, mKInterID);
                if (ds == null) return false;

                DataTable tb = ds.Tables[0];

                SqlParameterList p;
                List<CommandInfo> list = new List<CommandInfo>();

                // Upsert keyed on MEntryID, so a repeated download replaces each line's price,
                // dates, state and mode instead of adding rows.
                sql = @"if not EXISTS(Select MEntryID from SalesPriceAdjust where MEntryID = @MEntryID)
                            begin 
                                insert SalesPriceAdjust(MEntryID, MInterID, MFitemID, VSPMx_ndj, VSP_StarDt, VSP_EndDt, VSPstate, VSPshsj, VSP_stid, VSPAdjustMode) 
                                values(@MEntryID, @MInterID, @MFitemID, @VSPMx_ndj, @VSP_StarDt, @VSP_EndDt, @VSPstate, @VSPshsj, @VSP_stid, @VSPAdjustMode)
                            End else begin
                                update SalesPriceAdjust set MInterID=@MInterID, MFitemID=@MFitemID, VSPMx_ndj=@VSPMx_ndj, VSP_StarDt=@VSP_StarDt, 
                                VSP_EndDt=@VSP_EndDt, VSPstate=@VSPstate, VSPshsj=@VSPshsj, VSP_stid=@VSP_stid, VSPAdjustMode=@VSPAdjustMode 
                                where MEntryID=@MEntryID
                            end";
                foreach (DataRow row in tb.Rows)
                {
                    p = new SqlParameterList();
                    p.Add("@MEntryID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["MEntryID"]));
                    p.Add("@MInterID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["MInterID"]));
                    p.Add("@MFitemID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["MFitemID"]));
                    p.Add("@VSPMx_ndj", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["VSPMx_ndj"]));
                    p.Add("@VSP_StarDt", SqlDbType.DateTime, CommFunc.ConvertDBNullToDateTime(row["VSP_StarDt"]));
                    p.Add("@VSP_EndDt", SqlDbType.DateTime, CommFunc.ConvertDBNullToDateTime(row["VSP_EndDt"]));
                    p.Add("@VSPstate", SqlDbType.Bit, CommFunc.ConvertDBNullToBool(row["VSPstate"]));
                    p.Add("@VSPshsj", SqlDbType.DateTime, CommFunc.ConvertDBNullToDateTime(row["VSPshsj"]));
                    // VSP_stid is taken from this terminal's SysVar.iStockID, not from the
                    // downloaded row, so every saved price line is tied to the local stock.
                    p.Add("@VSP_stid", SqlDbType.Int, SysVar.iStockID);
                    p.Add("@VSPAdjustMode", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["VSPAdjustMode"]));

                    CommandInfo cmdi = new CommandInfo(sql, p.Get_List());

                    list.Add(cmdi);
                }
                // Success rebuilds the SalesPriceAdjustSwap row for the document with its current
                // entry count and FSwapFlag 0, and that row is reported on the next type 104
                // request.
                if (DataHelperLocal.ExecuteSqlTran(list) > 0)
                {
                    sql = string.Format(@"Delete from SalesPriceAdjustSwap where MInterID = {0}
                        Insert into SalesPriceAdjustSwap(MInterID, FDetailCount, FSwapFlag)
                        SELECT MInterID, COUNT(MEntryID) AS FDetailCount,0 as FSwapFlag
                        FROM dbo.SalesPriceAdjust Where MInterID = {0} GROUP BY MInterID", mKInterID);
                    DataHelperLocal.ExecuteSQL(sql);
                    Flag = true;
                }
                else
                {
                    SysClass.HandlerErr("表名[SalesPriceAdjust]保存错误:" + mKInterID.ToString());
                }

            }
            catch (Exception e) {
                SysClass.HandlerErr("表名[SalesPriceAdjust]保存错误:" + e.Message);
            }
            return Flag;

        }

        public static bool A_SetPosBase_Pr_Largess(int mKInterID)
        {
            // Saves one gift document. Type 107 returns header rows in the first table and detail
            // rows in the second. Both kinds of upsert go into one command list, so the header and
            // its details commit or fail together.
            bool Flag = false;
            try
            {
                string sql = "";
                DataSet dsDown = GetPosBillDataDs(107, mKInterID);
                if (dsDown == null) return false;

                DataTable tbK = dsDown.Tables[0];
	            DataTable tbMx = dsDown.Tables[1];

                SqlParameterList p;
                List<CommandInfo> list = new List<CommandInfo>();

                // Header upsert keyed on KInterID; an existing header has every other column
                // replaced.
                sql = @"if not EXISTS(Select KInterID from Pr_LargessK where KInterID = @KInterID)
                            begin 
                                insert Pr_LargessK(KInterID, PLKdh, PLKsj, PLstID, PLbrID, BeginDate, EndDate, BeginJe, 
                                EndJe, KFitemID, PLKprsl, PLKprdj, PLKprje, PLKshbz, PLKshsj, PLKczyID, PLKshyID, 
                                PLKcgyID, Selectbz, PLtype, PLKspace, PLstate, FSProDateID, FPackCode, FPackName,FSaleType) 
                                values(@KInterID, @PLKdh, @PLKsj, @PLstID, @PLbrID, @BeginDate, @EndDate, @BeginJe, 
                                @EndJe, @KFitemID, @PLKprsl, @PLKprdj, @PLKprje, @PLKshbz, @PLKshsj, @PLKczyID, @PLKshyID, 
                                @PLKcgyID, @Selectbz, @PLtype, @PLKspace, @PLstate, @FSProDateID, @FPackCode, @FPackName,@FSaleType)
                            End else begin
                                update Pr_LargessK set PLKdh=@PLKdh, PLKsj=@PLKsj, PLstID=@PLstID, PLbrID=@PLbrID, BeginDate=@BeginDate, 
                                EndDate=@EndDate, BeginJe=@BeginJe,EndJe=@EndJe, KFitemID=@KFitemID, PLKprsl=@PLKprsl, PLKprdj=@PLKprdj, 
                                PLKprje=@PLKprje, PLKshbz=@PLKshbz, PLKshsj=@PLKshsj, PLKczyID=@PLKczyID, PLKshyID=@PLKshyID, 
                                PLKcgyID=@PLKcgyID, Selectbz=@Selectbz, PLtype=@PLtype, PLKspace=@PLKspace, PLstate=@PLstate, 
                                FSProDateID=@FSProDateID, FPackCode=@FPackCode, FPackName=@FPackName,FSaleType = @FSaleType
                                where KInterID = @KInterID
                            end";
                foreach (DataRow row in tbK.Rows)
                {
                    p = new SqlParameterList();
                    p.Add("@KInterID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["KInterID"]));
                    p.Add("@PLKdh", SqlDbType.VarChar, CommFunc.ConvertDBNullToString(row["PLKdh"]));
                    p.Add("@PLKsj", SqlDbType.DateTime, CommFunc.ConvertDBNullToDateTime(row["PLKsj"]));
                    // PLstID is set from SysVar.iStockID rather than read from the row.
                    p.Add("@PLstID", SqlDbType.Int, SysVar.iStockID);
                    p.Add("@PLbrID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["PLbrID"]));
                    p.Add("@BeginDate", SqlDbType.DateTime, CommFunc.ConvertDBNullToDateTime(row["BeginDate"]));
                    p.Add("@EndDate", SqlDbType.DateTime, CommFunc.ConvertDBNullToDateTime(row["EndDate"]));
                    p.Add("@BeginJe", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["BeginJe"]));
                    p.Add("@EndJe", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["EndJe"]));
                    p.Add("@KFitemID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["KFitemID"]));
                    p.Add("@PLKprsl", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["PLKprsl"]));
                    p.Add("@PLKprdj", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["PLKprdj"]));
                    p.Add("@PLKprje", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["PLKprje"]));
                    p.Add("@PLKshbz", SqlDbType.Bit, CommFunc.ConvertDBNullToBool(row["PLKshbz"]));
                    p.Add("@PLKshsj", SqlDbType.DateTime, CommFunc.ConvertDBNullToDateTime(row["PLKshsj"]));
                    p.Add("@PLKczyID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["PLKczyID"]));
                    p.Add("@PLKcgyID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["PLKcgyID"]));
                    p.Add("@PLKshyID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["PLKshyID"]));
                    p.Add("@Selectbz", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["Selectbz"]));
                    p.Add("@PLtype", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["PLtype"]));
                    p.Add("@PLKspace", SqlDbType.VarChar, CommFunc.ConvertDBNullToString(row["PLKspace"]));
                    p.Add("@PLstate", SqlDbType.Bit, CommFunc.ConvertDBNullToBool(row["PLstate"]));
                    p.Add("@FSProDateID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["FSProDateID"]));
                    p.Add("@FPackCode", SqlDbType.VarChar, CommFunc.ConvertDBNullToString(row["FPackCode"]));
                    p.Add("@FPackName", SqlDbType.VarChar, CommFunc.ConvertDBNullToString(row["FPackName"]));
                    p.Add("@FSaleType", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["FSaleType"]));
                    CommandInfo cmdi = new CommandInfo(sql, p.Get_List());

                    list.Add(cmdi);
                }

                // Detail upsert keyed on MEntryID alone, so a detail row moved to another MInterID
                // on the server is updated in place.
                sql = @"if not EXISTS(Select MEntryID from Pr_LargessMx where MEntryID = @MEntryID)
                            begin 
                                insert Pr_LargessMx(MEntryID, MInterID, mEntryNO, MFitemID, mF_Przdm, MUnit_ID, 
                                PLMxprsl, PLMxprdj, PLMxPrje, PLMxspace, mFDataType,mFItemType)values(@MEntryID, @MInterID,@mEntryNO,  
                                @MFitemID, @mF_Przdm, @MUnit_ID, @PLMxprsl, @PLMxprdj, @PLMxPrje, @PLMxspace, @mFDataType,@mFItemType)
                            End else begin
                                update Pr_LargessMx set MInterID=@MInterID,mEntryNO=@mEntryNO,MFitemID=@MFitemID, mF_Przdm=@mF_Przdm,   
                                MUnit_ID=@MUnit_ID, PLMxprsl=@PLMxprsl, PLMxprdj=@PLMxprdj, PLMxPrje=@PLMxPrje, PLMxspace=@PLMxspace, 
                                mFDataType=@mFDataType,mFItemType = @mFItemType where MEntryID = @MEntryID
                            end";

                // The detail commands are appended after the header commands, so within the
                // transaction the headers are written first.
                foreach (DataRow row in tbMx.Rows)
                {
                    p = new SqlParameterList();
                    p.Add("@MEntryID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["MEntryID"]));
                    p.Add("@MInterID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["MInterID"]));
                    p.Add("@mEntryNO", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["mEntryNO"]));
                    p.Add("@MFitemID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["MFitemID"]));
                    p.Add("@mF_Przdm", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["mF_Przdm"]));
                    p.Add("@MUnit_ID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["MUnit_ID"]));
                    p.Add("@PLMxprsl", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["PLMxprsl"]));
                    p.Add("@PLMxprdj", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["PLMxprdj"]));
                    p.Add("@PLMxPrje", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(row["PLMxPrje"]));
                    p.Add("@PLMxspace", SqlDbType.VarChar, CommFunc.ConvertDBNullToString(row["PLMxspace"]));
                    p.Add("@mFDataType", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["mFDataType"]));
                    p.Add("@mFItemType", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(row["mFItemType"]));

                    CommandInfo cmdi = new CommandInfo(sql, p.Get_List());

                    list.Add(cmdi);
                }
                // The swap row counts Pr_LargessMx detail entries for the document, not header
                // rows. Failures from either table are reported under the name Pr_LargessMx.
                if (DataHelperLocal.ExecuteSqlTran(list) > 0)
                {
                    sql = string.Format(@"Delete from Pr_LargessSwap where MInterID = {0}
                        Insert into Pr_LargessSwap(MInterID, FDetailCount, FSwapFlag)
                        SELECT MInterID, COUNT(MEntryID) AS FDetailCount,0 as FSwapFlag
                        FROM dbo.Pr_LargessMx Where MInterID = {0} GROUP BY MInterID", mKInterID);
                    DataHelperLocal.ExecuteSQL(sql);
                    Flag = true;
                }
                else
                {
                    SysClass.HandlerErr("表名[Pr_LargessMx]保存错误:" + mKInterID.ToString());
                }

            }
            catch (Exception e)
            {
                SysClass.HandlerErr("表名[Pr_LargessMx]保存错误:" + e.Message);
            }
            return Flag;
        }

        //保存会员资料
        public static bool A_SetPosBase_MemberPage(DataSet ds, int hDataType,bool isSaveLog)
        {
            // Saves member rows from the first table of ds. Each row becomes a Hashtable whose
            // entries fill the upsert's parameters through DataHelperLocal.SetArgs. A null ds
            // returns false before any connection is opened.
            bool Flag = false;
            string sql = "";
            if (ds == null) return false;
            DataTable tb = ds.Tables[0];

            ArrayList list = DataHelperLocal.DataTable2ArrayList(tb);
            // The connection is opened before the try block, so a failure to open reaches the
            // caller instead of returning false. Once it is open, the finally block closes it.
            SqlConnection conn = new SqlConnection(SysVar.sLocalCon);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();

            try
            {
                // Upsert keyed on VIP_InterID, so a member already on the terminal has every
                // listed column overwritten with the downloaded values.
                sql = @"if not EXISTS(Select VIP_InterID from VIP_UserInfo where VIP_InterID = @VIP_InterID)
                            begin 
                                insert VIP_UserInfo(VIP_InterID, VIP_VGID, CardNo, VIPagio, BeginDate, EndDate, CardType, 
                                CardMadeBz, PutOutBz, CardState, UserName, Birthday, Telephone, Email, Address, Password, 
                                mSpareFs, mSpareJe, BeginMoney, VIPspace, Updata_Fs, Updata_Je, mSpareFsFlag,
                                FPapers, FOhterStr, FJob, FRemark, FIntroduce, FUser,FVIP_Type, FModifyTime, 
                                FAmountStr, FStockID, FEmpID, FStockQty,FMallMemberID,FSourceName)values
                                (@VIP_InterID, @VIP_VGID, @CardNo, @VIPagio, @BeginDate, @EndDate, @CardType, 
                                @CardMadeBz, @PutOutBz, @CardState, @UserName, @Birthday, @Telephone, @Email, @Address, @Password, 
                                @mSpareFs, @mSpareJe, @BeginMoney, @VIPspace, @Updata_Fs, @Updata_Je, @mSpareFsFlag, 
                                @FPapers, @FOhterStr, @FJob, @FRemark, @FIntroduce, @FUser,@FVIP_Type, @FModifyTime,
                                @FAmountStr, @FStockID, @FEmpID, @FStockQty,@FMallMemberID,@FSourceName)
                            End else begin
                                update VIP_UserInfo set VIP_VGID=@VIP_VGID, CardNo=@CardNo, VIPagio=@VIPagio, BeginDate=@BeginDate, 
                                EndDate=@EndDate, CardType=@CardType,CardMadeBz=@CardMadeBz, PutOutBz=@PutOutBz, CardState=@CardState, 
                                UserName=@UserName, Birthday=@Birthday, Telephone=@Telephone, Email=@Email, Address=@Address, Password=@Password, 
                                mSpareFs=@mSpareFs, mSpareJe=@mSpareJe, BeginMoney=@BeginMoney, VIPspace=@VIPspace, Updata_Fs=@Updata_Fs, 
                                Updata_Je=@Updata_Je, mSpareFsFlag=@mSpareFsFlag, FPapers=@FPapers, FOhterStr=@FOhterStr, 
                                FJob=@FJob, FRemark=@FRemark, FIntroduce=@FIntroduce, FUser=@FUser,FVIP_Type=@FVIP_Type, FModifyTime=@FModifyTime, 
                                FAmountStr= @FAmountStr,FStockID= @FStockID,FEmpID= @FEmpID,FStockQty= @FStockQty,FMallMemberID = @FMallMemberID, 
                                FSourceName = @FSourceName where VIP_InterID=@VIP_InterID
                            end";
                foreach (Hashtable ht in list)
                {
                    // A row without an FSourceName entry gets a fixed default text, because the
                    // statement refers to @FSourceName.
                    if (!ht.Contains("FSourceName")) ht["FSourceName"] =  "不定";
                    // Each row gets a new command on the shared connection and transaction, so all
                    // rows commit or roll back together.
                    SqlCommand sqlcommand = new SqlCommand(sql, conn);
                    sqlcommand.Connection = conn;
                    sqlcommand.Transaction = trans;                    
                    sqlcommand.Parameters.Clear();
                    if (ht != null) DataHelperLocal.SetArgs(sql, ht, sqlcommand);                    
                    sqlcommand.ExecuteNonQuery();
                }
                // Commit happens before the optional update-time record. A failure in
                // A_SetDataExchange cannot undo the saved members: it shows a message box and this
                // method still returns true.
                trans.Commit();
                if (isSaveLog) 
                {
                    A_SetDataExchange("VIP_UserInfo", "VIP_InterID", "FModifyTime", hDataType,null);
                }
                Flag = true;
            }
            catch (Exception e) {
                // A failure on any row rolls back every row of this call and logs the table name
                // with the message.
                trans.Rollback();
                SysClass.HandlerErr("表名[VIP_UserInfo] 错误信息:"+e.Message);                               
            }
            finally
            {
                conn.Close();
                conn = null;
            }
            return Flag;

        }

        //保存数据更新表
        public static bool A_SetDataExchange(string sTableName, string sIDField, string sDtField, int hDataType, DateTime? fLastTime=null)
        {
            // Makes sure B_UpdateTimeEx has a row for hDataType. It then stores the largest
            // sIDField value as FLastID, the largest sDtField value as FModifyTime, and the given
            // or current time as FLastTime. For example, if handlers holds haID values up to 42
            // and FModifyTime values up to 3, a call for that data type leaves FLastID 42 and
            // FModifyTime 3. An empty table gives 0 for both through IsNull.
            try
            {
                // The table and field names are placed straight into the SQL text, so they must be
                // real identifiers. The time defaults to now, written as yyyy-MM-dd HH:mm:ss.
                string sql = string.Format(@"
                        if not exists(SELECT * FROM B_UpdateTimeEx where FItemID = {3})
                        begin
	                        Insert into B_UpdateTimeEx(FItemID,FTableName,FLastID,FLastTime,FModifyTime)
	                        values({3},'{0}',0,'{4}',0)
                        end 
                        Declare @mLastID int
                        Declare @mModifyTime bigint
                        Select @mLastID = IsNull(max({1}),0) from {0}
                        Select @mModifyTime = IsNull(max({2}),0) from {0}
                        Update B_UpdateTimeEx set FLastID = @mLastID,FModifyTime = @mModifyTime ,FLastTime='{4}'
                        where FItemID = {3}", sTableName, sIDField, sDtField, hDataType,(fLastTime ?? DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"));

                // The insert-if-missing and the update run as one batch in a single ExecuteSQL
                // call. Any error shows a message box and returns false.
                DataHelperLocal.ExecuteSQL(sql);

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

        }

        /// <summary>
        /// 32位Md5
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Md5For32(string source)
        {
            // The MD5 of the UTF-8 bytes of source is 16 bytes. Each byte becomes two lowercase
            // hex digits, and the result is upper-cased to 32 characters; for example, byte 0xAB
            // becomes "ab" and then "AB". A null source throws from Encoding.GetBytes.
            using (MD5 _md5 = MD5.Create())
            {
                byte[] data = _md5.ComputeHash(Encoding.UTF8.GetBytes(source));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    sb.Append(data[i].ToString("x2"));
                }
                var mm = sb.ToString();
                return mm.ToUpper();
            }
        }

        /// <summary>
        /// 保存销售员档案
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="mDataType"></param>
        /// <returns></returns>
        public static bool A_SetPosBase_User(DataTable dt, int mDataType, bool isSaveLog)
        {
            // Writes handler rows taken from the users returned by TRLYService.GetSysUser, not
            // from dt. The rows are upserted by haID in one transaction, and the update-time
            // record is optional.
            bool Flag = false;
            string sql = "";
            ArrayList list = DataHelperLocal.DataTable2ArrayList(dt);

            SqlConnection conn = new SqlConnection(SysVar.sLocalCon);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            // The user list is fetched after the transaction has started but outside the try
            // block, so an exception from the fetch reaches the caller.
            List<Model.SysUser> userList = TRLYService.GetSysUser();
            try
            {
                sql = @"if not EXISTS(Select haID from handlers where haID = @haID)
                        begin 
                            insert handlers(haID, hazdm, hamc, password, ha_grID, sysmode, usesystem, uses_name, FModifyTime, FRightCodeBar, storeId, storeName) 
                            values(@haID, @hazdm, @hamc, @password, @ha_grID, @sysmode, @usesystem, @uses_name, @FModifyTime, @FRightCodeBar,@storeId,@storeName)
                        End else begin
                            update handlers set hazdm=@hazdm, hamc=@hamc, password=@password,ha_grID=@ha_grID,
                            sysmode = @sysmode,usesystem = @usesystem,uses_name=@uses_name,FModifyTime =@FModifyTime,
                            FRightCodeBar =@FRightCodeBar ,storeId=@storeId,storeName=@storeName where haID=@haID
                        end";
                foreach(Model.SysUser user in userList)
                {
                    SqlCommand sqlcommand = new SqlCommand(sql, conn);
                    sqlcommand.Connection = conn;
                    sqlcommand.Transaction = trans;
                    sqlcommand.Parameters.Clear();
                    // Each user's id, userId, nickName, userName, storeId and storeName fill haID,
                    // hazdm, hamc, uses_name, storeId and storeName. ha_grID, sysmode, usesystem,
                    // FModifyTime and FRightCodeBar get the same constants for every user. Because
                    // FModifyTime is written as 3, A_SetDataExchange records 3 unless another
                    // handlers row holds a larger value.
                    sqlcommand.Parameters.Add("@haID", SqlDbType.Int).Value = user.id;
                    sqlcommand.Parameters.Add("@hazdm", SqlDbType.Int).Value =user.userId;
                    sqlcommand.Parameters.Add("@hamc", SqlDbType.VarChar ).Value =user.nickName ;
                    sqlcommand.Parameters.Add("@password", SqlDbType.VarChar).Value =user.passWord;
                    sqlcommand.Parameters.Add("@ha_grID", SqlDbType.Int).Value =1;
                    sqlcommand.Parameters.Add("@sysmode", SqlDbType.Int).Value =1;
                    sqlcommand.Parameters.Add("@usesystem",SqlDbType.Int).Value =0;
                    sqlcommand.Parameters.Add("@uses_name", SqlDbType.VarChar).Value =user.userName;
                    sqlcommand.Parameters.Add("@FModifyTime", SqlDbType.Int).Value =3;
                    sqlcommand.Parameters.Add("@FRightCodeBar",SqlDbType.Int).Value =3;
                    sqlcommand.Parameters.Add("@storeId", SqlDbType.Int).Value = user.storeId;
                    sqlcommand.Parameters.Add("@storeName", SqlDbType.VarChar).Value = user.storeName;
                    sqlcommand.ExecuteNonQuery();
                }
               
                // Commit comes before A_SetDataExchange, so a failed update-time record leaves the
                // saved handlers in place.
                trans.Commit();
                if (isSaveLog) A_SetDataExchange("handlers", "haID", "FModifyTime", mDataType, null);
                Flag = true;

            }
            catch (Exception e)
            {
                // Any failed user rolls back every user in this call and logs the table name with
                // the message.
                trans.Rollback();
                SysClass.HandlerErr("表名[handlers] 错误信息:" + e.Message);
            }
            finally
            {
                conn.Close();
                conn = null;
            }
            return Flag;
        }

        /// <summary>
        /// 保存销售员授权档案
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="mDataType"></param>
        /// <returns></returns>
        public static bool A_SetPosBase_UserRight(DataTable dt, int mDataType,bool isSaveLog)
        {
            // Saves user-right rows from dt. Each row becomes a Hashtable bound through SetArgs
            // and is upserted by MPos_haID in one transaction. Unlike the member save, no default
            // is added for missing entries, so a row must supply every parameter the statement
            // references.
            bool Flag = false;
            string sql = "";
            ArrayList list = DataHelperLocal.DataTable2ArrayList(dt);

            SqlConnection conn = new SqlConnection(SysVar.sLocalCon);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();

            try
            {
                sql = @"if not EXISTS(Select MPos_haID from ha_RestrictPos where MPos_haID = @MPos_haID)
                            begin 
                                insert ha_RestrictPos(MPos_haID, FItemID, ModuleName, mChanegelsj, mClearMoney, mReturnPrs,mOpenMoneyBox,  
                                mOnePr_Agio, mCancelOrder, mPrinBjMore, mSystemSetup,mDeleteARow, mHanguppOrder,mPreferential, mOrderAgio,  
                                mPr_Largess, mChangeDjBz, mPrinDataBz, mUserKey_Bz, mPosOrderBz, mField_01,mField_02, mField_03,  
                                mField_04, mField_05, mField_06, mField_07, mField_08, mMaxPr_Agio, mMaxOrderJe,FModifyTime, FMcPayRtFlag,  
                                FMcPayCcFlag, mField_09, mField_10, mField_11, mField_12, mField_13, mField_14, mField_15) 
                                values(@MPos_haID, @FItemID, @ModuleName, @mChanegelsj, @mClearMoney, @mReturnPrs,@mOpenMoneyBox,  
                                @mOnePr_Agio, @mCancelOrder, @mPrinBjMore, @mSystemSetup,@mDeleteARow, @mHanguppOrder,@mPreferential, @mOrderAgio,  
                                @mPr_Largess, @mChangeDjBz, @mPrinDataBz, @mUserKey_Bz, @mPosOrderBz, @mField_01,@mField_02, @mField_03,  
                                @mField_04, @mField_05, @mField_06, @mField_07, @mField_08, @mMaxPr_Agio, @mMaxOrderJe,@FModifyTime, @FMcPayRtFlag,  
                                @FMcPayCcFlag, @mField_09, @mField_10, @mField_11, @mField_12, @mField_13, @mField_14, @mField_15)
                            End else begin
                                update ha_RestrictPos set FItemID=@FItemID, ModuleName=@ModuleName, mChanegelsj=@mChanegelsj, mClearMoney=@mClearMoney, 
                                mReturnPrs=@mReturnPrs,mOpenMoneyBox=@mOpenMoneyBox,mOnePr_Agio=@mOnePr_Agio, mCancelOrder=@mCancelOrder, 
                                mPrinBjMore=@mPrinBjMore, mSystemSetup=@mSystemSetup,mDeleteARow=@mDeleteARow, mHanguppOrder=@mHanguppOrder,
                                mPreferential=@mPreferential, mOrderAgio=@mOrderAgio,mPr_Largess=@mPr_Largess, mChangeDjBz=@mChangeDjBz, 
                                mPrinDataBz=@mPrinDataBz, mUserKey_Bz=@mUserKey_Bz, mPosOrderBz=@mPosOrderBz, mField_01=@mField_01,mField_02=@mField_02, 
                                mField_03=@mField_03,mField_04=@mField_04, mField_05=@mField_05, mField_06=@mField_06, mField_07=@mField_07, 
                                mField_08=@mField_08,mMaxPr_Agio=@mMaxPr_Agio, mMaxOrderJe=@mMaxOrderJe,FModifyTime=@FModifyTime, FMcPayRtFlag=@FMcPayRtFlag,  
                                FMcPayCcFlag=@FMcPayCcFlag, mField_09=@mField_09, mField_10=@mField_10, mField_11=@mField_11, mField_12=@mField_12, 
                                mField_13=@mField_13, mField_14=@mField_14, mField_15=@mField_15 where MPos_haID=@MPos_haID
                            end";
                foreach (Hashtable ht in list)
                {

                    SqlCommand sqlcommand = new SqlCommand(sql, conn);
                    sqlcommand.Connection = conn;
                    sqlcommand.Transaction = trans;
                    sqlcommand.Parameters.Clear();
                    if (ht != null) DataHelperLocal.SetArgs(sql, ht, sqlcommand);
                    sqlcommand.ExecuteNonQuery();
                }

                trans.Commit();
                // After commit, the marks are recorded with MPos_haID as the ID field and
                // FModifyTime as the time field when isSaveLog is set.
                if (isSaveLog) A_SetDataExchange("ha_RestrictPos", "MPos_haID", "FModifyTime", mDataType, null);
                Flag = true;

            }
            catch (Exception e)
            {
                // A failure rolls back every right row of this call and logs the table name with
                // the message. The finally block closes the connection either way.
                trans.Rollback();
                SysClass.HandlerErr("表名[ha_RestrictPos] 错误信息:" + e.Message);
            }
            finally
            {
                conn.Close();
                conn = null;
            }
            return Flag;
        }

    }
}
