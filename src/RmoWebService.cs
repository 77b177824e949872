/*
 * Wraps the POS client's calls to the back-office web service for base data, bills, stock and
 * product totals, member accounts, coupons and mall bills. Every method that contacts the service
 * first checks two shared switches, SysVar.bWebServiceFlag and SysVar.NetState, and returns null,
 * 0 or false without touching the network if either is off. Past that gate it builds a new
 * POSWebService proxy, points it at SysVar.sWebServiceUrl, sends a DataSet packed by
 * UnZipClass.ConvertDataSetToZipBuffer, and unpacks the reply with the matching UnZipClass
 * converter. Some methods first build the request DataSet from a literal SELECT run through
 * DataHelperLocal, and others send KSSecurity.Des-encoded JSON text instead. Errors go to
 * SysClass.HandlerErr, to a MessageBox, or nowhere, depending on the method, and most methods then
 * return the same null, 0 or false as a closed gate.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Holds only static methods and keeps no fields of its own; the connection switches, URL,
    /// user, store and identity values all live in SysVar, so each call reads their current values
    /// when it runs.
    /// </summary>
    class RmoWebService
    {
        /// <summary>
        /// Opens the second gate checked by the service methods by setting SysVar.NetState to true;
        /// the return value is always the boxed integer 0.
        /// </summary>
        public static object setRmo()
        {
            SysVar.NetState = true;
            return 0;
        }
        //一 WebService服务
        public static bool GetWebServiceState() {
            // Reports the service as reachable without contacting it, so the answer is always true
            // and GetRmoState's result depends only on SysVar.bWebServiceFlag.
            return true;
        }

        //RMO服务
        public static bool GetRmoState(bool bState)
        {
            // When the web service is switched off, NetState is also cleared, so later gated calls
            // return early even if setRmo had set it. When the switch is on, NetState is left as
            // it was and the result is true.
            if (!SysVar.bWebServiceFlag)
            {
                 SysVar.NetState = false;
                return false;
            }
            return GetWebServiceState();
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside '...' in the literal SELECTs below:
        /// ab'c becomes ab''c. Null stays null, which string.Format writes as an empty string.
        /// </summary>
        private static string SqlQuote(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        #region 写入和读取POS中基础数据的盘点 --------------

        /// <summary>
        /// 获取POS中的基础数据
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataSet GetPosBaseData(System.Data.DataSet ds)
        {
            // Both the configured switch and the network state must be true; otherwise null comes
            // back just as it does on a caught error, so a caller cannot tell the two apart from
            // the result.
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                // A new proxy is built and its Url set on each call, with nothing cached between
                // calls, so a change to SysVar.sWebServiceUrl takes effect on the next call.
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Round trip used by most methods below: the input DataSet is packed into a zip
                // buffer and sent, and the byte reply is unpacked back into a DataSet. Only the
                // service operation name changes from method to method.
                byte[] bytesOut = POSWebService.GetPosBaseData(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                // The message is passed to SysClass.HandlerErr with a fixed prefix, and null is
                // returned, the same value as a closed gate.
                SysClass.HandlerErr("错误信息:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取接口认证
        /// </summary>
        public static string GetPosIdentifyJson() {
            try
            {
                string lFIdentify;
                // Builds a one-element JSON array holding the identity fields: FTimeStamp fixed at
                // "0", the session identify string from SysVar.sFIdentify, the current user ID and
                // the POS client ID.
                lFIdentify = "[{\"FTimeStamp\":\"0\",\"FIdentify\":\"" + SysVar.sFIdentify +
                    "\",\"FUserID\":\"" + SysVar.iUserID.ToString() + "\",\"FClientID\":\"" + SysVar.iClientPosID.ToString() + "\"}]";
                // The whole JSON text is encoded with KSSecurity.Des.Encode before it is returned.
                // Any exception, including one from the encoder, yields an empty string, which
                // SaveDataEx then passes to the service unchanged.
                lFIdentify = KSSecurity.Des.Encode(lFIdentify);
                return lFIdentify;
            }
            catch {
                return "";
            }
        }

        /// <summary>
        /// SQL加密
        /// </summary>
        public static string GetPosEncodeSQL(string hsql)
        {
            try {
                // Encodes the current timestamp and keeps only its last six characters as a
                // suffix. If the encoded text were shorter than six characters, Substring would
                // throw and the method would return an empty string.
                string t = KSSecurity.Des.Encode(SysFunction.GetTimeStamp());
                t = t.Substring(t.Length - 6, 6);
                // The SQL is encoded on its own, the six-character suffix is appended, and the
                // combined text is encoded a second time. For encoded SQL X and suffix T, the
                // result is Encode(X + T).
                string s = KSSecurity.Des.Encode(hsql);
                s =s + t;
                s = KSSecurity.Des.Encode(s);
                return s;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 执行SQL
        /// </summary>
        public static string SetPosExecuteSQL(string hsql)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                string sFIdentify = GetPosIdentifyJson();
                string sESql = GetPosEncodeSQL(hsql);

                return "";
            }
            catch (System.Exception e)
            {
                // Failures return the exception text instead of null, so a caller can tell a
                // closed gate (null) from an error (a message).
                return e.Message;
            }
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataSet GetPosDataSetBySql(string msql)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                // The request is a one-element JSON array carrying the session identify string and
                // the given command text as FCommand, encoded as a whole. Unlike the DataSet
                // calls, what GetPosDataSet receives is this string and not a zip buffer.
                string sFIdentify = "[{\"FTimeStamp\":\"0\",\"FIdentify\":\"" + SysVar.sFIdentify + "\",\"FCommand\":\"" + msql + "\"}]";
                sFIdentify = KSSecurity.Des.Encode(sFIdentify);
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                byte[] bytesOut = POSWebService.GetPosDataSet(sFIdentify);
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        public static System.Data.DataTable GetPosDataTableBySql(string msql)
        {
            // Delegates to GetPosDataSetBySql, so the gate and error handling come from there. A
            // null set gives null; otherwise the first table of the reply is returned.
            System.Data.DataSet dsOut = GetPosDataSetBySql(msql);
            if (dsOut == null) return null;
            System.Data.DataTable dtOut = dsOut.Tables[0];
            return dtOut;
        }

        #endregion

        /// <summary>
        /// 获取POS单据
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataSet GetPosBillData(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Sends the caller's bill query DataSet and returns the unpacked reply, with the
                // same gate, HandlerErr error path and null-on-failure as GetPosBaseData.
                byte[] bytesOut = POSWebService.GetPosBillData(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return null;
            }
        }
        /// <summary>
        /// 获取库存
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataSet GetStockTotalTime(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Same round trip against the stock-total operation; the caller's DataSet carries
                // whatever filter the service expects, and the reply set is returned without
                // inspection.
                byte[] bytesOut = POSWebService.GetStockTotalTime(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return null;
            }
        }
        /// <summary>
        /// 更新POS单据数据
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static int SetPOSBillData(System.Data.DataSet ds)
        {
            // The write calls return the service's integer instead of a DataSet. Here 0 stands for
            // a closed gate or a caught error, so a service reply of 0 looks the same to the
            // caller.
            if (!SysVar.bWebServiceFlag) return 0;
            if (!SysVar.NetState) return 0;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // The integer reply is passed back unchanged.
                int bytesOut = POSWebService.SetPOSBillData(UnZipClass.ConvertDataSetToZipBuffer(ds));
                return bytesOut;
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return 0;
            }
        }

        //更新门店资料
        public static int SetPosUserLog(System.Data.DataSet ds) {
            if (!SysVar.bWebServiceFlag) return 0;
            if (!SysVar.NetState) return 0;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Same int-returning shape as SetPOSBillData, posting the given DataSet to the
                // SetPosUserLog operation; errors go to SysClass.HandlerErr and give 0.
                int bytesOut = POSWebService.SetPosUserLog(UnZipClass.ConvertDataSetToZipBuffer(ds));
                return bytesOut;
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 把POS中的基础数据回写入后台
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static int SetPOSClassData(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return 0;
            if (!SysVar.NetState) return 0;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Posts the POS base data DataSet back to the service and returns its integer
                // reply, or 0 on a closed gate or an error.
                int bytesOut = POSWebService.SetPOSClassData(UnZipClass.ConvertDataSetToZipBuffer(ds));
                return bytesOut;
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return 0;
            }
        }
        /// <summary>
        /// 把POS中的退货退款单 自动退款
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataSet SetPOSClassDataToAPI(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Unlike SetPOSClassData, this operation answers with a zipped DataSet, which is
                // unpacked and returned whole.
                byte[] bytesOut = POSWebService.SetPOSClassDataToAPI(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 更新回调表
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataSet SetReceiveData(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // The callback-table update also answers with a DataSet, returned as unpacked, or
                // null on a closed gate or an error.
                byte[] bytesOut = POSWebService.SetReceiveData(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 读取上传POS回单数据
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetUpPosDataOff(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                byte[] bytesOut = POSWebService.GetUpPosDataOff(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                // Only the first table of the reply is returned; a null unpacked set gives null
                // before Tables is touched.
                if (dsOut == null) return null;
                return dsOut.Tables[0];
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取商品统计
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataSet GetProductTotal(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Sends the caller's DataSet to the product-total operation and returns the
                // unpacked reply as is.
                byte[] bytesOut = POSWebService.GetProductTotal(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取会员余额
        /// </summary>
        /// <param name="sMemberID"></param>
        /// <returns></returns>
        public static System.Data.DataSet GetMemberBalance(int sMemberID)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                // Builds the one-row request with a literal SELECT run on the local database: {0}
                // user, {1} store, {2} member, {3} identify inside quotes, {4} link type. For
                // example, user 5, store 2 and member 100 give Select 5 as FUserID,2 as
                // FStockID,100 as FMemberID,... The resulting DataSet is what gets sent, not the
                // SQL text.
                string sFIdentify = "Select {0} as FUserID,{1} as FStockID,{2} as FMemberID,'{3}' as FIdentify,{4} as FLinkType";
                sFIdentify = string.Format(sFIdentify, SysVar.iUserID, SysVar.iStockID, sMemberID, SysVar.sFIdentify, SysVar.mVIP_LinkType);
                System.Data.DataSet ds = DataHelperLocal.GetDataSet(sFIdentify);
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                byte[] bytesOut = POSWebService.GetMemberBalance(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                // The member-related calls show the error text to the operator in a message box
                // instead of passing it to SysClass.HandlerErr.
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取券支撑
        /// </summary>
        /// <param name="sMemberID"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetCouponWithdraw(int sMemberID, string mCouponNumber, decimal dCouAmount, decimal dBillAmount)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                // Eight placeholders fill the request row: user, store, member, identify, coupon
                // type from SysVar.bGetCouponID, coupon number, coupon amount and bill amount.
                // Only the coupon number goes through SqlQuote, so A'1 is sent as 'A''1'.
                string sFIdentify = "Select {0} as FUserID,{1} as FStockID,{2} as FMemberID,'{3}' as FIdentify,{4} as FCouponType,'{5}' as FCouponNo,{6} as FCouAmount,{7} as FBillAmount";
                sFIdentify = string.Format(sFIdentify, SysVar.iUserID, SysVar.iStockID, sMemberID, SysVar.sFIdentify, SysVar.bGetCouponID, SqlQuote(mCouponNumber), dCouAmount, dBillAmount);
                System.Data.DataSet ds = DataHelperLocal.GetDataSet(sFIdentify);
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                byte[] bytesOut = POSWebService.GetCouponWithdraw(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                // A null unpacked set gives null; otherwise the caller receives only the first
                // table.
                if (dsOut == null) return null;
                System.Data.DataTable dtOut = dsOut.Tables[0];
                return dtOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取会员列表
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataSet GetMemberList(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Sends the caller's query DataSet to the member-list operation; errors are shown
                // in a message box and give null.
                byte[] bytesOut = POSWebService.GetMemberList(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataSet SetMemberDeposit ( System.Data.DataSet ds )
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Posts the deposit DataSet and returns the service's reply set. A closed gate and
                // a failed call both return null, so the caller should treat null as an
                // unconfirmed deposit.
                byte[] bytesOut = POSWebService.SetMemberDeposit(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 会员充值冲正
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataSet SetMemberIntAmt(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Same DataSet round trip as SetMemberDeposit, against the SetMemberIntAmt
                // operation.
                byte[] bytesOut = POSWebService.SetMemberIntAmt(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataSet SetMemberConsume(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Posts the consumption DataSet and returns the reply set, or null after showing
                // the error in a message box.
                byte[] bytesOut = POSWebService.SetMemberConsume(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }


        /// <summary>
        /// 会员消费退款
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataTable SetMemberRefund(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // The refund reply is unpacked and reduced to its first table; a null unpacked set
                // gives null.
                byte[] bytesOut = POSWebService.SetMemberRefund(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                if (dsOut == null) return null;
                System.Data.DataTable dtOut = dsOut.Tables[0];
                return dtOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 会员消费冲正
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static string SetMemberConsumeUn(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // This operation answers with a plain string that is passed back unchanged.
                // Exceptions are swallowed and give null, the same as a closed gate, with no
                // message shown.
                string sMessage = POSWebService.SetMemberConsumeUn(UnZipClass.ConvertDataSetToZipBuffer(ds));
                return sMessage;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        #region 券预算
        /// <summary>
        /// Asks the service which coupons apply to a sale. It sends an encoded JSON object made of
        /// a head (client, timestamp, store, member, bill number, amounts) plus a goodlist built
        /// from dt_sales, and returns the reply's data list only when its status is 1. Any other
        /// status, a short reply or an error gives null.
        /// </summary>
        public static ArrayList GetCouponBudget(System.Data.DataTable dt_sales, int sMemberID, string sBillNo, decimal sAmount, decimal sRealAmout)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                // The head comes from a literal SELECT, so its column aliases become the JSON
                // keys. Placeholder {6}, the timestamp, fills both FTimestamp and ShopingTime,
                // FDatatype is fixed at 0, and only the bill number is quoted and escaped.
                string sql = string.Format(@"SELECT {0} AS FCclient_ID, {6} AS FTimestamp, {1} AS FShopID, 
                        {2} AS FMemberID, '{3}' AS FBillNo,{6} AS ShopingTime, {4} AS FAmount,{5} AS FRealAmout, 
                        0 AS FDatatype"
                        , SysVar.iUserID, SysVar.iStockID, sMemberID, SqlQuote(sBillNo), sAmount, sRealAmout, SysFunction.GetTimeStamp());
                // A SELECT of literals yields a single row, so the first element of the returned
                // list is the head Hashtable that the goods list is attached to.
                ArrayList alHead = DataHelperLocal.Select(sql);
                Hashtable htHead = alHead[0] as Hashtable;

                ArrayList al_row = new ArrayList();
                // Maps each sales line to the service's field names: mEntryNO to FRowID, mFNumber
                // to FNumber, mFItemID to FGoodsID, mFQty to FQty and mFActualPrice to FPrice,
                // with DBNull converted by CommFunc. An empty table still sends an empty goodlist.
                foreach (DataRow dr in dt_sales.Rows)
                {
                    Hashtable ht_row = new Hashtable();
                    ht_row["FRowID"] = CommFunc.ConvertDBNullToInt32(dr["mEntryNO"]);
                    ht_row["FNumber"] = CommFunc.ConvertDBNullToString(dr["mFNumber"]);
                    ht_row["FGoodsID"] = CommFunc.ConvertDBNullToInt32(dr["mFItemID"]);
                    ht_row["FQty"] = CommFunc.ConvertDBNullToDecimal(dr["mFQty"]);
                    ht_row["FPrice"] = CommFunc.ConvertDBNullToDecimal(dr["mFActualPrice"]);
                    al_row.Add(ht_row);
                }

                htHead["goodlist"] = al_row;

                // The head is JSON-encoded, passed through SysFunction.GetValidJson and then
                // KSSecurity.Des.Encode; the reply is decoded with the matching Decode.
                String stext = SysFunction.GetValidJson(PluSoft.Utils.JSON.Encode(htHead));
                stext = KSSecurity.Des.Encode(stext);
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                string sMessage = POSWebService.GetCouponBudget(stext);

                // Replies shorter than five characters count as no result and give null before any
                // decoding is tried. A null reply throws on Length and ends in the catch below.
                if (sMessage.Length < 5) return null;
                sMessage = KSSecurity.Des.Decode(sMessage);

                // The decoded reply must be a JSON array whose first element holds status and
                // data. For example, [{"status":1,"data":[...]}] returns the data list, while
                // status 0 returns null. A reply of another shape throws on the cast and is shown
                // in a message box.
                ArrayList alText = (ArrayList)PluSoft.Utils.JSON.Decode(sMessage);
                Hashtable htData = alText[0] as Hashtable;
                if (CommFunc.ConvertDBNullToInt32(htData["status"]) != 1) return null;

                ArrayList al_out = htData["data"] as ArrayList;
                return al_out; 
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Confirms the chosen coupons for a bill. It sends a head like GetCouponBudget's plus a
        /// data list built from rows_data, and returns true only when the decoded reply has status
        /// 1; otherwise the reply's msg is shown and false is returned.
        /// </summary>
        public static bool SetCouponBudget(ArrayList rows_data, int sMemberID, string sBillNo, decimal sAmount, decimal sRealAmout)
        {
            if (!SysVar.bWebServiceFlag) return false;
            if (!SysVar.NetState) return false;
            try
            {
                // This head carries client, timestamp, store, member, bill number and the two
                // amounts, without the ShopingTime and FDatatype columns of the budget request.
                string sql = string.Format(@"SELECT {0} AS FClient_ID, {6} AS FTimestamp, {1} AS FShopID, 
                        {2} AS FMemberID, '{3}' AS FBillNo,{4} AS FAmount,{5} AS FRealAmout"
                        , SysVar.iUserID, SysVar.iStockID, sMemberID, SqlQuote(sBillNo), sAmount, sRealAmout, SysFunction.GetTimeStamp());
                ArrayList alHead = DataHelperLocal.Select(sql);
                Hashtable htHead = alHead[0] as Hashtable;

                ArrayList al_row = new ArrayList();
                // Each element of rows_data must be a Hashtable, or the foreach cast throws into
                // the catch. Only CouponID, CouponNo, Amount and FTimestamp are copied, and BillNo
                // is set from sBillNo on every row.
                foreach (Hashtable row_own in rows_data)
                {
                    Hashtable ht_row = new Hashtable();
                    ht_row["CouponID"] = CommFunc.ConvertDBNullToInt32(row_own["CouponID"]);
                    ht_row["CouponNo"] = CommFunc.ConvertDBNullToString(row_own["CouponNo"]);
                    ht_row["Amount"] = CommFunc.ConvertDBNullToDecimal(row_own["Amount"]);
                    ht_row["BillNo"] = sBillNo;
                    ht_row["FTimestamp"] = CommFunc.ConvertDBNullToString(row_own["FTimestamp"]);
                    al_row.Add(ht_row);
                }

                htHead["data"] = al_row;

                String stext = SysFunction.GetValidJson(PluSoft.Utils.JSON.Encode(htHead));
                stext = KSSecurity.Des.Encode(stext);
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                string sMessage = POSWebService.SetCouponBudget(stext);

                // The threshold here is six characters, one more than in GetCouponBudget; a
                // shorter reply gives false with no message shown.
                if (sMessage.Length < 6) return false;
                sMessage = KSSecurity.Des.Decode(sMessage);

                ArrayList alText = (ArrayList)PluSoft.Utils.JSON.Decode(sMessage);
                Hashtable htData = alText[0] as Hashtable;
                // Status 1 is the only success; any other status shows the service's msg text to
                // the operator before returning false.
                if (CommFunc.ConvertDBNullToInt32(htData["status"]) == 1) return true;
                MessageBox.Show(CommFunc.ConvertDBNullToString(htData["msg"]));
                return false;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        #endregion
        /// <summary>
        /// 微信注册会员
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataSet SetMemberRegiste(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Posts the registration DataSet and returns the reply set unchanged, or null
                // after a message box on error.
                byte[] bytesOut = POSWebService.SetMemberRegiste(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 检查微信会员密码
        /// </summary>
        public static System.Data.DataTable CheckMemberPassword(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // The password check answers with a DataSet, of which only the first table is
                // returned; a null set gives null.
                byte[] bytesOut = POSWebService.CheckMemberPassword(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                if (dsOut == null) return null;
                System.Data.DataTable dtOut = dsOut.Tables[0];
                return  dtOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 修改微信会员的密码
        /// </summary>
        public static System.Data.DataTable ChangeMemberPassword(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Same shape as CheckMemberPassword: the change request is posted and the first
                // table of the reply is returned.
                byte[] bytesOut = POSWebService.ChangeMemberPassword(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                if (dsOut == null) return null;
                System.Data.DataTable dtOut = dsOut.Tables[0];
                return dtOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }


        /// <summary>
        /// 获取微信会员信息 
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataSet GetMemberInfo(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Sends the caller's lookup DataSet and returns the whole reply set, or null after
                // showing the error.
                byte[] bytesOut = POSWebService.GetMemberInfo(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 批量上传(2015-12-10 提速修改)
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetUpPosDataBatch(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Batch upload returns the first table of the reply. Errors here are swallowed
                // without any message and give null, so a failed upload looks like a closed gate.
                byte[] bytesOut = POSWebService.GetUpPosDataBatch(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                if (dsOut == null) return null;
                return dsOut.Tables[0];
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 会员提交线上单
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static System.Data.DataSet SetMemberOnline(System.Data.DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                // Posts the online order DataSet and returns the reply set; any exception is
                // swallowed silently and gives null.
                byte[] bytesOut = POSWebService.SetMemberOnline(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Uploads a DataSet together with a parameter table. htParm is sent as JSON text alongside
        /// the packed DataSet and the encoded identity from GetPosIdentifyJson. Returns 0 when the
        /// gate is closed or the service answers with an empty string, and 1 after a non-empty
        /// reply is decoded.
        /// </summary>
        public static int SaveDataEx(System.Data.DataSet ds, Hashtable htParm) {
            if (!SysVar.bWebServiceFlag) return 0;
            if (!SysVar.NetState) return 0;
            try
            {
                string groupJSON = PluSoft.Utils.JSON.Encode(htParm);
                byte[] bytesOut = UnZipClass.ConvertDataSetToZipBuffer(ds);
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入

                string stext = POSWebService.SetPosSaveData(bytesOut, groupJSON, GetPosIdentifyJson());
                if (stext == "")
                {
                    return 0;
                }
                stext = KSSecurity.Des.Decode(stext);
 
                return 1;
            }
            catch (System.Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Pages through a list held by the service. The local SELECT carries page size, page
        /// index, the number filter and table name (both escaped), class ID and user; for example,
        /// sPageSize 20 and sPageIndex 3 are sent as 20 as FPageSize,3 as FPageIndex, and the
        /// service decides which rows that selects.
        /// </summary>
        public static System.Data.DataTable GetPosItemList(string sTableName,int sClassID,string sNumber,int sPageSize,int sPageIndex)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                string sFIdentify = "Select '{0}' as FIdentify,{1} as FPageSize,{2} as FPageIndex ,'{3}' as FNumber, '{4}' as FTableName,{5} as FClassID,{6} as FUserID";
                sFIdentify = string.Format(sFIdentify, SysVar.sFIdentify, sPageSize, sPageIndex, SqlQuote(sNumber), SqlQuote(sTableName), sClassID, SysVar.iUserID);
                System.Data.DataSet ds = DataHelperLocal.GetDataSet (sFIdentify);
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                byte[] bytesOut = POSWebService.GetPosItemList(UnZipClass.ConvertDataSetToZipBuffer(ds));
                // The reply is unpacked straight into a DataTable with
                // ConvertZipBufferToDataTable, so no Tables[0] step is needed; any error returns
                // null silently.
                System.Data.DataTable dsOut = UnZipClass.ConvertZipBufferToDataTable(bytesOut);
                return dsOut;
            }
            catch
            {
                 return null;
            }
        }

        /// <summary>
        /// Sends the caller's DataSet and returns the reply as a single DataTable, or null on a
        /// closed gate or any error, with nothing shown.
        /// </summary>
        public static System.Data.DataTable GetMallBillList(DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                byte[] bytesOut = POSWebService.GetMallBillList(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataTable dtOut = UnZipClass.ConvertZipBufferToDataTable(bytesOut); 
                return dtOut;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same DataSet round trip as GetPosBaseData, including the HandlerErr error path, against
        /// the SetPOSPrayOrder operation.
        /// </summary>
        public static System.Data.DataSet SetPOSPrayOrder(DataSet ds)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                byte[] bytesOut = POSWebService.SetPOSPrayOrder(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                SysClass.HandlerErr("错误信息:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds the status request row from user, store, KInterID, identify, FDataType and the
        /// escaped status text. For example, KInterID 42, FDataType 1 and status done give 42 as
        /// KInterID,...,1 as FDataType,'done' as FStatus. The reply DataSet is returned as is.
        /// </summary>
        public static System.Data.DataSet SetMallBillStatus(int KInterID,int FDataType,string sStatus)
        {
            if (!SysVar.bWebServiceFlag) return null;
            if (!SysVar.NetState) return null;
            try
            {
                string sFIdentify = "Select {0} as FUserID,{1} as FStockID,{2} as KInterID,'{3}' as FIdentify,{4} as FDataType,'{5}' as FStatus";
                sFIdentify = string.Format(sFIdentify, SysVar.iUserID, SysVar.iStockID, KInterID, SysVar.sFIdentify, FDataType, SqlQuote(sStatus));
                System.Data.DataSet ds = DataHelperLocal.GetDataSet(sFIdentify);
                POSWebService.POSWebService POSWebService = new POSWebService.POSWebService();
                POSWebService.Url = SysVar.sWebServiceUrl + "/interfaces/POSWebService.asmx"; //把URL传入
                byte[] bytesOut = POSWebService.SetMallBillStatus(UnZipClass.ConvertDataSetToZipBuffer(ds));
                System.Data.DataSet dsOut = UnZipClass.ConvertZipBufferToDataSet(bytesOut);
                return dsOut;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }
    }
}
