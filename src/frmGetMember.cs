/*
 * Looks up a member by mobile number for the current store through GALVOVIKService. It shows the
 * member's fields in labels, keeps the deserialized member and puts its id in txtResult. DoOK
 * closes with OK only when a member is loaded. Enter in txtKey searches when nothing is loaded or
 * the typed number differs from the loaded member's mobile, and confirms otherwise. F7 searches
 * and Esc closes.
 */
using System;
using System.Windows.Forms;
using BaseLib;
using Model;
using Newtonsoft.Json;

namespace POS
{
    /// <summary>
    /// 查会员：按手机号到会员中心查本门店的会员，选定的会员放在 member，会员编号放在 txtResult
    /// </summary>
    public partial class frmGetMember : BaseForm
    {
        /// <summary>
        /// Null until a lookup succeeds, and reset to null by any lookup that fails after the phone
        /// check.
        /// </summary>
        public CoreCmsUser member = null;

        public frmGetMember(string key)
        {
            InitializeComponent();
            // The passed key only prefills the box; no search runs until Enter or F7.
            txtKey.Text = key;
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtKey.Focus();
        }

        //查会员
        private void A_GetMember()
        {
            string sMobile = txtKey.Text.Trim();
            // An invalid number returns before any request, so a previously loaded member and its
            // labels stay as they were.
            if (!CommFunc.IsValidPhoneNumber(sMobile))
            {
                MessageBox.Show("手机号码格式不正确");
                return;
            }
            GALVOVIKResp resp = GALVOVIKService.GetUserPointByOrgAndMobile(new { mobile = sMobile, storeId = SysVar.userStoreId });
            // A code of 0 means success; data is turned back into a string and then deserialized
            // into CoreCmsUser.
            member = resp.code == 0 ? JsonConvert.DeserializeObject<CoreCmsUser>(resp.data.ToString()) : null;
            txtResult.Text = member == null ? "" : member.id.ToString();
            nickName.Text = member == null ? "" : member.nickName;
            mobile.Text = member == null ? "" : member.mobile;
            sex.Text = member == null ? "" : member.sexName;
            gradeName.Text = member == null ? "" : member.gradeName;
            lblPoint.Text = member == null ? "" : member.point.ToString();
            // With code 0 but no member, the "not found" text is shown; otherwise the service's
            // own msg is shown.
            if (member == null)
                MessageBox.Show(resp.code == 0 ? "会员不存在" : resp.msg);
        }

        //执行确定按钮
        public override void DoOK()
        {
            if (member == null)
            {
                MessageBox.Show("未选择会员");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            A_GetMember();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //回车：手机号换了就查会员，否则确定
        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                e.Handled = true;
                // If 13800000000 is loaded and the user edits the number, Enter searches again; if
                // the number is unchanged, Enter confirms.
                if (member == null || member.mobile != txtKey.Text.Trim())
                    A_GetMember();
                else
                    DoOK();
            }
        }

        private void frmGetMember_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys reach it before the focused control. 27
            // is Esc and 118 is F7.
            switch (e.KeyValue)
            {
                case 27://ESC 
                    this.Close();
                    break;
                case 118:  //F7
                    A_GetMember();
                    break;
            }
        }
    }
}
