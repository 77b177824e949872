/*
 * Lookup dialog for choosing the member a sale is booked to. The cashier types a mobile number (on
 * the on-screen keyboard or physical keys), and F7 or the find button checks local sales that have
 * not been uploaded and then asks the remote service for that member's details and points. The
 * result is shown in the labels and kept in the member field. It reaches SysVar.member only
 * through DoOK. Load fills the labels from SysVar.member, so reopening the dialog shows the member
 * already chosen. The F4 button clears both the field and SysVar.member but still closes with OK.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Loading;
using NPOI.SS.Formula.Functions;
using BaseLib;
using ControlLib;
using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace POS
{
    public partial class frmSelMember : BaseForm
    {
        /// <summary>
        /// Member found by the last successful lookup, or preset by Load; null means no member is
        /// chosen, and DoOK will not close while it is null.
        /// </summary>
        public Model.CoreCmsUser member = null;
        public int iGoodsID = 0;
        /// <summary>
        /// Set by A_GetVipInfo and reset to 0 by btnSetCancel_Click.
        /// </summary>
        public int iVipID = 0;
        public int iCardType = 0;
        public bool bPutOutBz = false;
        public int iCardState = 0;
        public int sLoca_MemberID = 0;

        public frmSelMember()
        {
            InitializeComponent();
        }

        public new DataTable dt_member = null;
        /// <summary>
        /// Focus is set after the base handler runs, so digits the cashier types go straight into
        /// the mobile box.
        /// </summary>
        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtSendKey.Focus();
        }

        OpaqueCommand cmd = new OpaqueCommand();

        protected void A_GetVipInfo(int mLocaType, int hMemberID, bool sSaveFlag)
        {
            iVipID = hMemberID;
            if(txtSendKey.Text == "" && SysVar.iCardReaderID>0)
            {
               
            }

            //停留在光标位置
            txtSendKey.Focus();
            // A start past the text length is clamped to the end, and the box holds at most 50
            // characters, so this always puts the caret after the last character.
            txtSendKey.SelectionStart = 9999;
            return;

        }

        //会员有效期
        private void A_GetVipTime(int mTimeID)
        {
         
            return;

        }

        //执行确定按钮
        public override void DoOK()
        {
           // Enter can reach here before any lookup, so a null member is refused with a message
           // and the dialog stays open.
           if (member == null)
            {
                MessageBox.Show("未选择会员");
                return;
            }

            // Publishing to the shared SysVar is what makes the choice visible after the dialog
            // closes and on the next Load.
            SysVar.member = member;
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Enter accepts the member already shown and does not run a lookup. The F7 case is empty
        /// because the form sees keys first (key preview is on) and runs the lookup from its own
        /// KeyDown.
        /// </summary>
        private void txtSendKey_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.Enter:   //回车
                    {
                        DoOK();
                        break;
                    }
                case (int)Keys.F7:    //F7
                    {
                        break;
                    }
            }
            
        }

        private void btnGetVipCard_Click(object sender, EventArgs e)
        {
            string sMobile = this.txtSendKey.Text;
            // The number is checked before any database or service call, so an invalid entry
            // touches neither.
            if (!CommFunc.IsValidPhoneNumber(sMobile))
            {
                MessageBox.Show("手机号码格式不正确");
                return;
            }

            // Apostrophes are doubled so the input stays one SQL string literal; for example 13'5
            // becomes 13''5. The query finds any local sale with K_UpBz = 0 for this mobile.
            string sqlPrin1 = $@"SELECT TOP 1 Pr_PosK.KInterID, Pr_PosK.K_UpBz
                        FROM Pr_PosK INNER JOIN
                              Pr_PosMx ON Pr_PosK.KInterID = Pr_PosMx.MInterID
                        WHERE (Pr_PosK.K_UpBz = 0) and mobile='" + sMobile.Replace("'", "''") + "'";

            DataTable dtPrin1 = DataHelperLocal.GetDataTable(sqlPrin1);
            // Pending local sales only cause a warning and a modal data-exchange window; the
            // remote lookup below still runs after that window closes.
            if (dtPrin1.Rows.Count > 0)
            {
                MessageBox.Show("该会员有未上传的零售数据，请检查!", "提示");
                frmDataExchange frmDataExchange = new frmDataExchange();
                frmDataExchange.ShowDialog();

            }

            var member = new Model.CoreCmsUser();
            var o = new { mobile = sMobile, storeId = SysVar.userStoreId };
            var resp = GALVOVIKService.GetUserPointByOrgAndMobile(o);
            // Code 0 is the only success case. Any other code shows the returned message and
            // leaves the labels and member field as they were.
            if (resp.code == 0)
            {
                member = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.CoreCmsUser>(resp.data.ToString());
                if (member != null)
                {
                    this.nickName.Text = member.nickName;
                    this.mobile.Text = member.mobile;
                    this.sex.Text = member.sexName;
                    // Birthday is nullable. It is shown as a short date in the current culture, or
                    // left empty when missing.
                    this.brithDay.Text = member.birthday == null ? "" : member.birthday.Value.ToShortDateString();
                    this.gradeName.Text = member.gradeName;
                    this.lblPoint.Text = member.point.ToString();
                    this.member = member;
                }
                else
                {
                    this.nickName.Text = "";
                    this.mobile.Text = "";
                    this.sex.Text = "";
                    this.brithDay.Text = "";
                    this.gradeName.Text = "";
                    lblPoint.Text = "";
                    // Clearing the field stops Enter from accepting the member from an earlier
                    // lookup after a failed one.
                    this.member = null;
                    MessageBox.Show("会员不存在");
                }

            }
            else
            {
                MessageBox.Show(resp.msg);

            }

        }
 
        /// <summary>
        /// Form-level shortcuts: Esc closes, F4 clears the member, F6 sets iVipID to 0 and closes
        /// with OK, F7 runs the lookup, F10 runs btnPrin_Click and F11 opens the new-member form.
        /// The other keys do nothing here.
        /// </summary>
        private void frmSelVipUser_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.Escape://ESC 
                    this.Close();
                    break;
                case (int)Keys.PageDown://PageDown 
                    break;
                case (int)Keys.F1://F1
                    {
                       
                        break;
                    }
                case (int)Keys.F2://F2
                    break;

                case (int)Keys.F3://F3 
                    break;

                case (int)Keys.F4://F4
                    {
                        // Null sender and arguments are passed because the called handlers never
                        // read them.
                        btnChangePsd_Click(null, null);
                        break;
                    }
                case (int)Keys.F5:    //F5
                    break;

                case (int)Keys.F6:    //F6
                    {
                        btnSetCancel_Click(null, null);
                        break;
                    }
                case (int)Keys.F7:  //F7
                    {
                        btnGetVipCard_Click(null, null);
                        break;
                    }
                case (int)Keys.F8:    //F8
                    break;
                case (int)Keys.F9:   //F9
                    break;

                case (int)Keys.F10: //F10
                    {
                        btnPrin_Click(null, null);
                        break;
                    }
                case (int)Keys.F11://F11 
                    {
                        btnSave_Click(null, null);
                        break;
                    }
                case (int)Keys.F12://F12
                    break;
            }
        }

        private void txtSpareJeIn_KeyDown(object sender, KeyEventArgs e)
        {
          
        }
        /// <summary>
        /// Picks a payment dialog from SysVar.mbPay_type and returns its transaction id. The result
        /// is "00" for type 0 with no dialog, and empty when the dialog is not confirmed or the
        /// type matches no case.
        /// </summary>
        private string SetMobilePay(decimal Amount, string sBillNo, int iPayType)
        {
            string TransId = "";
            switch (SysVar.mbPay_type)
            {
                case 0://好哒
                    TransId = "00";
                    break;
                case 1://应用微信代付
                    POS.WxPay.frmMicroPay frmMicroPay = new POS.WxPay.frmMicroPay("购物券", Amount.ToString());
                    frmMicroPay.ShowDialog();
                    if (frmMicroPay.DialogResult == DialogResult.OK)
                    {
                        TransId = frmMicroPay.TransactionID;
                    }
                    break;
                case 2://杉德扫码付
                case 4://卡友扫码付
                case 6://杉德微信H5tuozhan
                case 7://天图扫码支付
                    POS.MobilePay.frmMobilePay frmMobilePay1 = new POS.MobilePay.frmMobilePay("购物券", Amount.ToString(), sBillNo, iPayType, "", null);
                    frmMobilePay1.ShowDialog();
                    if (frmMobilePay1.DialogResult == DialogResult.OK)
                    {
                        // Types 2, 4, 6 and 7 read the id from the Result object rather than from
                        // TransactionID.
                        TransId = frmMobilePay1.Result.Wosai_No;
                    }
                    break;
                case 3:
                    POS.MobilePay.frmMobilePay_AllInPay frmMobilePay2 = new POS.MobilePay.frmMobilePay_AllInPay("购物券", Amount.ToString(), sBillNo, iPayType);
                    frmMobilePay2.ShowDialog();
                    if (frmMobilePay2.DialogResult == DialogResult.OK)
                    {
                        TransId = frmMobilePay2.TransactionID;
                    }
                    break;
                case 5://兴联
                case 9:    //START惠商盟天图
                    // Builds a one-row item table from literals, with no table read. For example,
                    // Amount 25.5 yields item 1001, name 购物券, price 25.5, quantity 1, and that row
                    // is passed to the payment dialog.
                    string sql = string.Format(@"SELECT '1001' AS mFNumber, '购物券' AS mFName, {0} AS mFActualPrice, 1 AS mFQty", Amount);
                    DataTable dt = DataHelperLocal.GetDataTable(sql);
                    POS.MobilePay.frmMobilePay frmMobilePay = new POS.MobilePay.frmMobilePay("购物券", Amount.ToString(), sBillNo, iPayType, "", dt);
                    frmMobilePay.ShowDialog();
                    if (frmMobilePay.DialogResult == DialogResult.OK)
                    {
                        TransId = frmMobilePay.TransactionID;
                    }
                    break;
            }
            return TransId;
        }

        private void txtSpareFsIn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
               
            }
        }

        private void txtSetRealAmt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
            }
        }

        /// <summary>
        /// Lets through only digits, backspace and a single '.' (char 46). Traced for '.': it is
        /// not a digit, so it is first blocked, then allowed again as 46, then blocked again if the
        /// box already contains a '.'.
        /// </summary>
        private void txtSpareJeIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9'))
                e.Handled = true;
            if (e.KeyChar == (char)Keys.Back || Convert.ToInt32(e.KeyChar) == 46)
            {
                e.Handled = false;
            }
            if (Convert.ToInt32(e.KeyChar) == 46 && ((TextBox)sender).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        //商城消费积分
        private void A_SetStateForMall(long sFMallMemberID)
        {
        }

        //加载窗口
        private void frmSelVipUser_Load(object sender, EventArgs e)
        {

            // Restores the current shared member so it is shown and can be accepted with Enter
            // without a new lookup.
            if (SysVar.member != null)
            {
                this.member = SysVar.member;
                this.nickName.Text = SysVar.member.nickName;
                this.mobile.Text = SysVar.member.mobile;
                this.sex.Text = SysVar.member.sexName;
                this.brithDay.Text = SysVar.member.birthday == null ? "" : SysVar.member.birthday.Value.ToShortDateString();
                this.gradeName.Text = SysVar.member.gradeName;
                this.lblPoint.Text = SysVar.member.point.ToString();
            }

        }

        //设置编辑控件
        private void A_SetEditEnabled()
        {
       
        }

        private void btnPrin_Click(object sender, EventArgs e)
        {
            int PrinType = 1;
            SysMemberService sysMemberService = new SysMemberService();

        }

        private void button2_Click(object sender, EventArgs e)
        {
            decimal b = 15;
            decimal p = 150;
            decimal a = 500;
            SysFunction sysFunction = new SysFunction();
            
        }

        private void btnSetCancel_Click(object sender, EventArgs e)
        {
            // Only iVipID is reset; member and SysVar.member are left as they are, and the caller
            // receives OK.
            this.iVipID = 0;
            this.DialogResult = DialogResult.OK;
        }

        private void btnChangePsd_Click(object sender, EventArgs e)
        {
          
            // The shared member is cleared as well as the local one, so the caller sees an OK
            // result with SysVar.member null, meaning the sale continues with no member.
            SysVar.member = null;
            this.member = null;
            this.nickName.Text = "";
            this.mobile.Text = "";
            this.sex.Text = "";
            this.brithDay.Text = "";
            this.gradeName.Text = "";
            lblPoint.Text ="";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The new-member form is shown modally, but nothing is read back from it; the lookup
            // labels stay unchanged until the next search.
            frmMemberInfo frm = new frmMemberInfo();
            frm.ShowDialog();

        }
    }
}
