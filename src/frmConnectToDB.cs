/*
 * Edits the local database connection settings kept in the "Local" section of the INI file named
 * by API.sIniFile. Load fills the five text boxes from that section. Both Test and OK run
 * SetConnect, which writes the boxes back to the file before checking the connection, so even a
 * failed test leaves the new values saved. OK closes the dialog with OK only when the check
 * passes, and Cancel closes it without writing anything.
 */
using System;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 连接本地数据库设置
    /// </summary>
    public partial class frmConnectToDB : BaseForm
    {
        public frmConnectToDB()
        {
            InitializeComponent();
        }

        private void frmConnectToDB_Load(object sender, EventArgs e)
        {
            txtServer.Text = API.IniReadValue("Local", "Server", API.sIniFile);
            txtPort.Text = API.IniReadValue("Local", "Port", API.sIniFile);
            txtDatabase.Text = API.IniReadValue("Local", "Database", API.sIniFile);
            txtUser.Text = API.IniReadValue("Local", "User", API.sIniFile);
            txtPassword.Text = API.IniReadValue("Local", "Password", API.sIniFile);
        }

        /// <summary>
        /// 保存设置并测试连接
        /// </summary>
        private bool SetConnect()
        {
            // Server, port, database and user are trimmed, but the password is stored exactly as
            // typed, so any leading or trailing spaces in it are kept.
            API.IniWriteValue("Local", "Server", txtServer.Text.Trim(), API.sIniFile);
            API.IniWriteValue("Local", "Port", txtPort.Text.Trim(), API.sIniFile);
            API.IniWriteValue("Local", "Database", txtDatabase.Text.Trim(), API.sIniFile);
            API.IniWriteValue("Local", "User", txtUser.Text.Trim(), API.sIniFile);
            API.IniWriteValue("Local", "Password", txtPassword.Text, API.sIniFile);
            // The check's result is returned as is. Nothing here restores the earlier INI values
            // when it is false.
            return DataHelperLocal.CheckLocalConn();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            if (SetConnect())
                MessageBox.Show("连接数据库成功！", "提示");
            else
                MessageBox.Show("连接数据库失败，请检查设置！", "提示");
        }

        public override void DoOK()
        {
            // The test button only reports the outcome. Here a failed check keeps the form open so
            // the fields can be corrected.
            if (SetConnect())
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("连接数据库失败，请检查设置！", "提示");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
