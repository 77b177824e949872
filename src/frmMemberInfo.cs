/*
 * Registers a new member at headquarters from the mobile number, name, sex and optional birthday,
 * then stores the returned member data locally. DoOK checks the input, packs the fields into a
 * one-row DataSet through a FROM-less SELECT and sends it. On success it saves the member locally
 * and closes with DialogResult OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 新增会员：按手机号在总部注册会员，总部发卡后会员资料存到本地
    /// </summary>
    public partial class frmMemberInfo : BaseForm
    {
        public frmMemberInfo()
        {
            InitializeComponent();
        }

        private void frmMemberInfo_Load(object sender, EventArgs e)
        {
            // Starts the DropDownList on its first item, so cmbSex.Text is never empty when DoOK
            // sends FSex.
            cmbSex.SelectedIndex = 0;
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtMobile.Focus();
        }

        //保存会员
        public override void DoOK()
        {
            string sMobile = txtMobile.Text.Trim();
            if (!CommFunc.IsValidPhoneNumber(sMobile))
            {
                MessageBox.Show("手机号码格式不正确");
                txtMobile.Focus();
                return;
            }
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("请输入会员姓名！", "提示");
                txtName.Focus();
                return;
            }

            string strSQL = "Select @FUserID as FUserID,@FStockID as FStockID,@FIdentify as FIdentify,@FMobile as FMobile,@FName as FName,@FSex as FSex,@FBirthday as FBirthday";
            SqlParameterList lstCmdParameters = new SqlParameterList();
            lstCmdParameters.Add("@FUserID", SqlDbType.Int, SysVar.iUserID);
            lstCmdParameters.Add("@FStockID", SqlDbType.Int, SysVar.iStockID);
            lstCmdParameters.Add("@FIdentify", SqlDbType.VarChar, SysVar.sFIdentify);
            lstCmdParameters.Add("@FMobile", SqlDbType.VarChar, sMobile);
            lstCmdParameters.Add("@FName", SqlDbType.NVarChar, txtName.Text.Trim());
            lstCmdParameters.Add("@FSex", SqlDbType.NVarChar, cmbSex.Text);
            // An unchecked picker sends DBNull, so leaving the birthday blank is allowed; Date
            // removes the time part.
            lstCmdParameters.Add("@FBirthday", SqlDbType.DateTime, dtpBirthday.Checked ? (object)dtpBirthday.Value.Date : DBNull.Value);
            DataSet ds = DataHelperLocal.GetDataSet(strSQL, lstCmdParameters.Get_List());
            DataSet dsResult = RmoWebService.SetMemberRegiste(ds);
            if (dsResult == null)
            {
                MessageBox.Show("无法连接远程服务器，不能新增会员！", "提示");
                return;
            }
            // The second table's first row carries the outcome. Its message is shown in every
            // case, and an FStateID of 0 or less is a failure that leaves the dialog open for
            // another try.
            DataRow drMessage = dsResult.Tables[1].Rows[0];
            MessageBox.Show(CommFunc.ConvertDBNullToString(drMessage["FMessage"]), "提示");
            if (CommFunc.ConvertDBNullToInt32(drMessage["FStateID"]) <= 0)
                return;

            // The full result set is passed on so the member data that headquarters returns is
            // written locally before the dialog closes.
            SysDownRmoData.A_SetPosBase_MemberPage(dsResult, 10, false);
            this.DialogResult = DialogResult.OK;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is Enter. Only the mobile and name boxes are wired to this handler, and
            // marking the key handled keeps it from also being processed as normal input.
            if (e.KeyValue == 13)
            {
                e.Handled = true;
                this.DoOK();
            }
        }
    }
}
