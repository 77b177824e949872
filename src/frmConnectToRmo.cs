/*
 * Edits the remote server address and the sync interval. Load takes the address from the
 * FWebServiceUrl column of Parameter_Pos and falls back to the "Remote" INI section when that is
 * empty; the interval comes only from the INI. Test puts the typed address into the shared
 * SysVar.sWebServiceUrl for one probe and then restores it. Saving validates both fields, writes
 * the address to the database first, and only if that succeeds writes the INI file and the
 * in-memory settings.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 连接远程服务器（总部）
    /// </summary>
    public partial class frmConnectToRmo : BaseForm
    {
        public frmConnectToRmo()
        {
            InitializeComponent();
        }

        private void frmConnectToRmo_Load(object sender, EventArgs e)
        {
            object oUrl = DataHelperLocal.GetValue("SELECT FWebServiceUrl FROM Parameter_Pos");
            txtServer.Text = CommFunc.ConvertDBNullToString(oUrl);
            // When the converted column value is an empty string, the INI value is shown instead.
            if (txtServer.Text == "")
                txtServer.Text = API.IniReadValue("Remote", "Server", API.sIniFile);
            txtTimeSeq.Text = API.IniReadValue("Remote", "TimeSeq", API.sIniFile);
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtServer.Focus();
        }

        /// <summary>
        /// 测试远程服务器连接
        /// </summary>
        private bool TestRmoConn(string sServer)
        {
            // The typed address replaces the shared SysVar.sWebServiceUrl only for the two calls
            // below. The finally block puts the old value back even if a call throws, so a test
            // never changes the address in use.
            string sOldUrl = SysVar.sWebServiceUrl;
            SysVar.sWebServiceUrl = sServer;
            try
            {
                RmoWebService.GetRmoState(true);
                DataTable dt = RmoWebService.GetPosDataTableBySql("Select GETDATE() as FDate");
                // Success means the query returned a non-null table. The result of GetRmoState is
                // not checked.
                return dt != null;
            }
            finally
            {
                SysVar.sWebServiceUrl = sOldUrl;
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            if (TestRmoConn(txtServer.Text.Trim().TrimEnd('/')))
                MessageBox.Show("连接远程服务器成功！", "提示");
            else
                MessageBox.Show("连接远程服务器失败！", "提示");
        }

        //保存远程服务器设置
        public override void DoOK()
        {
            string sServer = txtServer.Text.Trim().TrimEnd('/');
            if (sServer == "")
            {
                MessageBox.Show("远程服务器地址不能为空！", "提示");
                txtServer.Focus();
                return;
            }
            int iTimeSeq;
            // Any integer passes this check, including zero and negative values.
            if (!int.TryParse(txtTimeSeq.Text.Trim(), out iTimeSeq))
            {
                MessageBox.Show("同步间隔必须为整数！", "提示");
                txtTimeSeq.Focus();
                return;
            }

            // The database is written first. On failure the method returns before the INI file or
            // the in-memory values change, so they keep their previous settings.
            string sResult = DataHelperLocal.ExecuteSQL("Update Parameter_Pos set FWebServiceUrl = @FWebServiceUrl", new SqlParameter[] { new SqlParameter("@FWebServiceUrl", sServer) });
            if (sResult != "")
            {
                MessageBox.Show("保存失败：" + sResult, "提示");
                return;
            }
            API.IniWriteValue("Remote", "Server", sServer, API.sIniFile);
            API.IniWriteValue("Remote", "TimeSeq", iTimeSeq.ToString(), API.sIniFile);
            SysVar.sWebServiceUrl = sServer;
            API.strServer = sServer;
            // The minute count is multiplied by 60, so an entry of 5 gives 300.
            API.dTime = iTimeSeq * 60;
            MessageBox.Show("保存成功！", "提示");
            DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is already Cancel, so closing here reports Cancel to a
            // modal caller.
            this.Close();
        }
    }
}
