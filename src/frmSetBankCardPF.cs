/*
 * Signs the bank card terminal in once a day through a native cashier library. The caller passes a
 * pay type, a transaction code and an amount. The sign-in button calls GetSignInPos. It skips the
 * call when no terminal is enabled or the Parameter table already holds today's date; otherwise it
 * sends a small JSON request and reads the reply with GetResponseList. A reply code of "00" logs
 * the call and stamps the date so later calls return early; any other result shows the error in
 * lblMsg and a message box.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BaseLib;
using Newtonsoft.Json;

namespace POS
{
    /// <summary>
    /// 银行卡POS签到
    /// </summary>
    public partial class frmSetBankCardPF : BaseForm
    {
        /// <summary>
        /// Marshalled as ANSI, so the request characters go out as single-byte text, and the
        /// library writes its reply into the caller's byte buffer.
        /// </summary>
        [DllImport("HuiyiCashierPos.dll", EntryPoint = "HYBankCashier", CharSet = CharSet.Ansi, SetLastError = true)]//返回接口号
        public static extern int HYBankCashier(char[] request, byte[] response);

        private string mPayType = "";      //交易类型 1 签到
        private string mTranCode = "";     //交易代码
        private int mTranAmount = 0;       //交易金额(分)

        public frmSetBankCardPF(string sPayType, string sTranCode, int iTranAmount)
        {
            InitializeComponent();
            mPayType = sPayType;
            mTranCode = sTranCode;
            mTranAmount = iTranAmount;
        }

        private void frmSetBankCardPF_Load(object sender, EventArgs e)
        {
            // Only pay type "1" changes the title; other types keep the designer title.
            if (mPayType == "1")
                this.Text = "银行卡POS签到";
            lblPosID.Text = "终端号：" + SysVar.POSID;
        }

        /// <summary>
        /// 银行卡POS签到，每天签到一次
        /// </summary>
        public void GetSignInPos()
        {
            if (SysVar.POSTypeID == 0) return;     //未启用银行卡POS

            DataTable dt = DataHelperLocal.GetDataTable("SELECT mFSignInPosDate FROM Parameter");
            // Compares only the yyyyMMdd part, so the time of day is ignored; an empty table or a
            // null date falls through to a new sign-in.
            if (dt.Rows.Count > 0 && dt.Rows[0]["mFSignInPosDate"] != DBNull.Value
                && CommFunc.ConvertDBNullToDateTime(dt.Rows[0]["mFSignInPosDate"]).ToString("yyyyMMdd") == DateTime.Now.ToString("yyyyMMdd"))
                return;                              //今天已签到

            string JsonData = "";
            try
            {
                char[] request = new char[4096];
                byte[] response = new byte[4096];
                JsonData = "{\"tran_cd\":\"" + mTranCode + "\",\"tran_amt\":\"" + mTranAmount.ToString() + "\"}";
                request = JsonData.ToCharArray();
                HYBankCashier(request, response);
                // The buffer is fixed at 4096 bytes, so unused zero bytes decode as trailing NUL
                // characters after the JSON.
                string JsonResult = System.Text.Encoding.UTF8.GetString(response);
                Hashtable strResponse = GetResponseList(JsonResult);
                if (strResponse == null)
                {
                    lblMsg.Text = "银行卡POS签到失败。返回异常。";
                    MessageBox.Show(lblMsg.Text);
                }
                else if (CommFunc.ConvertDBNullToString(strResponse["resp_cd"]) == "00")
                {
                    SysFunction.WriteServiceLog(mTranCode, JsonData, JsonResult, 1);
                    // The date is stamped only on success, so a failed attempt is tried again on
                    // the next call.
                    DataHelperLocal.ExecuteSQL("Update Parameter set mFSignInPosDate = GETDATE()");
                    lblMsg.Text = "银行卡POS签到成功。";
                }
                else
                {
                    SysFunction.WriteServiceLog(mTranCode, JsonData, JsonResult, 0);
                    lblMsg.Text = "银行卡POS签到失败。错误为：" + CommFunc.ConvertDBNullToString(strResponse["resp_msg"]);
                    MessageBox.Show(lblMsg.Text);
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "银行卡POS签到失败：" + ex.Message;
                MessageBox.Show(lblMsg.Text);
            }
        }

        private Hashtable GetResponseList(string response)
        {
            try
            {
                int iStartPos = response.IndexOf('{');
                // Cuts at the first closing brace, so the reply must be a flat object: a reply
                // such as {"resp_cd":"00"} followed by NULs yields {"resp_cd":"00"}. With no
                // brace, IndexOf gives -1, Substring throws, and null is returned.
                int iEndPos = response.IndexOf('}');
                string JsonResult = response.Substring(iStartPos, (iEndPos - iStartPos + 1));
                return JsonConvert.DeserializeObject<Hashtable>(JsonResult);
            }
            catch
            {
                return null;
            }
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            GetSignInPos();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
