namespace POS.POSWebService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetMemberRefundCompletedEventHandler(object sender, SetMemberRefundCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetMemberDepositCompletedEventHandler(object sender, SetMemberDepositCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetMemberConsumeUnCompletedEventHandler(object sender, SetMemberConsumeUnCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetMemberIntAmtCompletedEventHandler(object sender, SetMemberIntAmtCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetMemberOnlineCompletedEventHandler(object sender, SetMemberOnlineCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetMemberRegisteCompletedEventHandler(object sender, SetMemberRegisteCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void CheckMemberPasswordCompletedEventHandler(object sender, CheckMemberPasswordCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetClientPosInfoCompletedEventHandler(object sender, SetClientPosInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetStockTotalTimeCompletedEventHandler(object sender, GetStockTotalTimeCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetProductTotalCompletedEventHandler(object sender, GetProductTotalCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetMemberConsumeCompletedEventHandler(object sender, SetMemberConsumeCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetUpPosDataBatchCompletedEventHandler(object sender, GetUpPosDataBatchCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetUpPosDataOffCompletedEventHandler(object sender, GetUpPosDataOffCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetPosBaseDataCompletedEventHandler(object sender, GetPosBaseDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetPosBillDataCompletedEventHandler(object sender, GetPosBillDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetPosDataSetCompletedEventHandler(object sender, GetPosDataSetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetPosItemListCompletedEventHandler(object sender, GetPosItemListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetPosExecuteSQLCompletedEventHandler(object sender, SetPosExecuteSQLCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetPOSClassDataToAPICompletedEventHandler(object sender, SetPOSClassDataToAPICompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetPosSaveDataCompletedEventHandler(object sender, SetPosSaveDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetPOSClassDataCompletedEventHandler(object sender, SetPOSClassDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetPOSBillDataCompletedEventHandler(object sender, SetPOSBillDataCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetPOSPrayOrderCompletedEventHandler(object sender, SetPOSPrayOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetCouponWithdrawCompletedEventHandler(object sender, GetCouponWithdrawCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetCouponBudgetCompletedEventHandler(object sender, SetCouponBudgetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetCouponBudgetCompletedEventHandler(object sender, GetCouponBudgetCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetPosBaseInfoCompletedEventHandler(object sender, GetPosBaseInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetMemberListCompletedEventHandler(object sender, GetMemberListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetMemberInfoCompletedEventHandler(object sender, GetMemberInfoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetMallBillStatusCompletedEventHandler(object sender, SetMallBillStatusCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetMallBillListCompletedEventHandler(object sender, GetMallBillListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetMemberBalanceCompletedEventHandler(object sender, GetMemberBalanceCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ChangeMemberPasswordCompletedEventHandler(object sender, ChangeMemberPasswordCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void HelloWorldCompletedEventHandler(object sender, HelloWorldCompletedEventArgs e);
}

namespace POS.POSWebService {
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    /// <summary>SOAP client for {SysVar.sWebServiceUrl}/interfaces/POSWebService.asmx; callers set Url before each call. byte[] arguments/results are UnZipClass-compressed DataSets (base64Binary in SOAP).</summary>
    [WebServiceBinding(Name = "POSWebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class POSWebService : SoapHttpClientProtocol
    {
        /// <summary>Generated default constructor (sets the design-time Url).</summary>
        public POSWebService() { }
        /// <summary>Changes WeChat member password (修改微信会员的密码).</summary>
        [SoapDocumentMethod("http://tempuri.org/ChangeMemberPassword")]
        public byte[] ChangeMemberPassword(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Checks WeChat member password (检查微信会员密码); zipped DataTable.</summary>
        [SoapDocumentMethod("http://tempuri.org/CheckMemberPassword")]
        public byte[] CheckMemberPassword(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Coupon budget query; JSON text in (PluSoft JSON of bill lines) and DES-encoded JSON text out.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetCouponBudget")]
        public string GetCouponBudget(string text) => throw new System.NotImplementedException();
        /// <summary>Coupon write-off / support (获取券支撑).</summary>
        [SoapDocumentMethod("http://tempuri.org/GetCouponWithdraw")]
        public byte[] GetCouponWithdraw(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Mall bill list; zipped DataTable.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetMallBillList")]
        public byte[] GetMallBillList(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Member balance (获取会员余额).</summary>
        [SoapDocumentMethod("http://tempuri.org/GetMemberBalance")]
        public byte[] GetMemberBalance(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>WeChat member info (获取微信会员信息).</summary>
        [SoapDocumentMethod("http://tempuri.org/GetMemberInfo")]
        public byte[] GetMemberInfo(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Member list (获取会员列表).</summary>
        [SoapDocumentMethod("http://tempuri.org/GetMemberList")]
        public byte[] GetMemberList(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Downloads POS base data (获取POS中的基础数据) for the request DataSet; returns zipped DataSet.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetPosBaseData")]
        public byte[] GetPosBaseData(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Downloads POS bills (获取POS单据).</summary>
        [SoapDocumentMethod("http://tempuri.org/GetPosBillData")]
        public byte[] GetPosBillData(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Runs the (DES-encoded) query text on the server (获取数据集); returns zipped DataSet.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetPosDataSet")]
        public byte[] GetPosDataSet(string text) => throw new System.NotImplementedException();
        /// <summary>Paged item list (table name, class id, number, page size/index in the request DataSet); zipped DataTable.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetPosItemList")]
        public byte[] GetPosItemList(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Goods statistics (获取商品统计).</summary>
        [SoapDocumentMethod("http://tempuri.org/GetProductTotal")]
        public byte[] GetProductTotal(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Stock query (获取库存).</summary>
        [SoapDocumentMethod("http://tempuri.org/GetStockTotalTime")]
        public byte[] GetStockTotalTime(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Batch upload of sales (批量上传); zipped DataTable of results.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetUpPosDataBatch")]
        public byte[] GetUpPosDataBatch(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Reads upload receipts of POS data (读取上传POS回单数据); zipped DataTable.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetUpPosDataOff")]
        public byte[] GetUpPosDataOff(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Coupon budget commit; JSON text in/out.</summary>
        [SoapDocumentMethod("http://tempuri.org/SetCouponBudget")]
        public string SetCouponBudget(string text) => throw new System.NotImplementedException();
        /// <summary>Updates mall bill status (KInterID, FDataType, status).</summary>
        [SoapDocumentMethod("http://tempuri.org/SetMallBillStatus")]
        public byte[] SetMallBillStatus(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Member stored-value consumption (会员消费).</summary>
        [SoapDocumentMethod("http://tempuri.org/SetMemberConsume")]
        public byte[] SetMemberConsume(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Member consumption reversal (会员消费冲正); returns message text.</summary>
        [SoapDocumentMethod("http://tempuri.org/SetMemberConsumeUn")]
        public string SetMemberConsumeUn(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Member recharge (会员充值).</summary>
        [SoapDocumentMethod("http://tempuri.org/SetMemberDeposit")]
        public byte[] SetMemberDeposit(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Member recharge reversal (会员充值冲正).</summary>
        [SoapDocumentMethod("http://tempuri.org/SetMemberIntAmt")]
        public byte[] SetMemberIntAmt(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Member online order (会员提交线上单).</summary>
        [SoapDocumentMethod("http://tempuri.org/SetMemberOnline")]
        public byte[] SetMemberOnline(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Member consumption refund (会员消费退款).</summary>
        [SoapDocumentMethod("http://tempuri.org/SetMemberRefund")]
        public byte[] SetMemberRefund(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>WeChat member registration (微信注册会员).</summary>
        [SoapDocumentMethod("http://tempuri.org/SetMemberRegiste")]
        public byte[] SetMemberRegiste(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Uploads POS bills (更新POS单据数据); returns a status/count int.</summary>
        [SoapDocumentMethod("http://tempuri.org/SetPOSBillData")]
        public int SetPOSBillData(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Uploads shift (班次) data (把POS中的基础数据回写入后台); returns a status/count int.</summary>
        [SoapDocumentMethod("http://tempuri.org/SetPOSClassData")]
        public int SetPOSClassData(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Uploads return/refund bills for automatic refund (退货退款单 自动退款).</summary>
        [SoapDocumentMethod("http://tempuri.org/SetPOSClassDataToAPI")]
        public byte[] SetPOSClassDataToAPI(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Uploads a pre-order (SetPOSPrayOrder).</summary>
        [SoapDocumentMethod("http://tempuri.org/SetPOSPrayOrder")]
        public byte[] SetPOSPrayOrder(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Generic save: zipped DataSet + group JSON (table → select/keys) + identity JSON; returns result text.</summary>
        [SoapDocumentMethod("http://tempuri.org/SetPosSaveData")]
        public string SetPosSaveData(byte[] buffer, string groupJson, string identifyJson) => throw new System.NotImplementedException();
        /// <summary>Uploads the user operation log; returns a status/count int.</summary>
        [SoapDocumentMethod("http://tempuri.org/SetPosUserLog")]
        public int SetPosUserLog(byte[] buffer) => throw new System.NotImplementedException();
        /// <summary>Updates the call-back table (更新回调表).</summary>
        [SoapDocumentMethod("http://tempuri.org/SetReceiveData")]
        public byte[] SetReceiveData(byte[] buffer) => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of ChangeMemberPasswordAsync (only named by the delegate ChangeMemberPasswordCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class ChangeMemberPasswordCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal ChangeMemberPasswordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of CheckMemberPasswordAsync (only named by the delegate CheckMemberPasswordCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class CheckMemberPasswordCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal CheckMemberPasswordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetCouponBudgetAsync (only named by the delegate GetCouponBudgetCompletedEventHandler in src/). Result type: string.</summary>
    public partial class GetCouponBudgetCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetCouponBudgetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public string Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetCouponWithdrawAsync (only named by the delegate GetCouponWithdrawCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetCouponWithdrawCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetCouponWithdrawCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetMallBillListAsync (only named by the delegate GetMallBillListCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetMallBillListCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetMallBillListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetMemberBalanceAsync (only named by the delegate GetMemberBalanceCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetMemberBalanceCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetMemberBalanceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetMemberInfoAsync (only named by the delegate GetMemberInfoCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetMemberInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetMemberInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetMemberListAsync (only named by the delegate GetMemberListCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetMemberListCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetMemberListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetPosBaseDataAsync (only named by the delegate GetPosBaseDataCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetPosBaseDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetPosBaseDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetPosBaseInfoAsync (only named by the delegate GetPosBaseInfoCompletedEventHandler in src/). Result type: unknown (web method not called from src/).</summary>
    public partial class GetPosBaseInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetPosBaseInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    /// <summary>Generated event args of GetPosBillDataAsync (only named by the delegate GetPosBillDataCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetPosBillDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetPosBillDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetPosDataSetAsync (only named by the delegate GetPosDataSetCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetPosDataSetCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetPosDataSetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetPosItemListAsync (only named by the delegate GetPosItemListCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetPosItemListCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetPosItemListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetProductTotalAsync (only named by the delegate GetProductTotalCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetProductTotalCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetProductTotalCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetStockTotalTimeAsync (only named by the delegate GetStockTotalTimeCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetStockTotalTimeCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetStockTotalTimeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetUpPosDataBatchAsync (only named by the delegate GetUpPosDataBatchCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetUpPosDataBatchCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetUpPosDataBatchCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of GetUpPosDataOffAsync (only named by the delegate GetUpPosDataOffCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class GetUpPosDataOffCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetUpPosDataOffCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of HelloWorldAsync (only named by the delegate HelloWorldCompletedEventHandler in src/). Result type: unknown (web method not called from src/).</summary>
    public partial class HelloWorldCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal HelloWorldCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    /// <summary>Generated event args of SetClientPosInfoAsync (only named by the delegate SetClientPosInfoCompletedEventHandler in src/). Result type: unknown (web method not called from src/).</summary>
    public partial class SetClientPosInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetClientPosInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    /// <summary>Generated event args of SetCouponBudgetAsync (only named by the delegate SetCouponBudgetCompletedEventHandler in src/). Result type: string.</summary>
    public partial class SetCouponBudgetCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetCouponBudgetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public string Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetMallBillStatusAsync (only named by the delegate SetMallBillStatusCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class SetMallBillStatusCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetMallBillStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetMemberConsumeAsync (only named by the delegate SetMemberConsumeCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class SetMemberConsumeCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetMemberConsumeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetMemberConsumeUnAsync (only named by the delegate SetMemberConsumeUnCompletedEventHandler in src/). Result type: string.</summary>
    public partial class SetMemberConsumeUnCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetMemberConsumeUnCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public string Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetMemberDepositAsync (only named by the delegate SetMemberDepositCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class SetMemberDepositCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetMemberDepositCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetMemberIntAmtAsync (only named by the delegate SetMemberIntAmtCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class SetMemberIntAmtCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetMemberIntAmtCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetMemberOnlineAsync (only named by the delegate SetMemberOnlineCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class SetMemberOnlineCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetMemberOnlineCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetMemberRefundAsync (only named by the delegate SetMemberRefundCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class SetMemberRefundCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetMemberRefundCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetMemberRegisteAsync (only named by the delegate SetMemberRegisteCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class SetMemberRegisteCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetMemberRegisteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetPOSBillDataAsync (only named by the delegate SetPOSBillDataCompletedEventHandler in src/). Result type: int.</summary>
    public partial class SetPOSBillDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetPOSBillDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public int Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetPOSClassDataAsync (only named by the delegate SetPOSClassDataCompletedEventHandler in src/). Result type: int.</summary>
    public partial class SetPOSClassDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetPOSClassDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public int Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetPOSClassDataToAPIAsync (only named by the delegate SetPOSClassDataToAPICompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class SetPOSClassDataToAPICompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetPOSClassDataToAPICompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetPOSPrayOrderAsync (only named by the delegate SetPOSPrayOrderCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class SetPOSPrayOrderCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetPOSPrayOrderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetPosExecuteSQLAsync (only named by the delegate SetPosExecuteSQLCompletedEventHandler in src/). Result type: unknown (web method not called from src/).</summary>
    public partial class SetPosExecuteSQLCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetPosExecuteSQLCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    /// <summary>Generated event args of SetPosSaveDataAsync (only named by the delegate SetPosSaveDataCompletedEventHandler in src/). Result type: string.</summary>
    public partial class SetPosSaveDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetPosSaveDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public string Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetPosUserLogAsync (only named by the delegate SetPosUserLogCompletedEventHandler in src/). Result type: int.</summary>
    public partial class SetPosUserLogCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetPosUserLogCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public int Result => throw new System.NotImplementedException();
    }
    /// <summary>Generated event args of SetReceiveDataAsync (only named by the delegate SetReceiveDataCompletedEventHandler in src/). Result type: byte[].</summary>
    public partial class SetReceiveDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SetReceiveDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
        public byte[] Result => throw new System.NotImplementedException();
    }
}
