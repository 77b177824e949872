/*
 * Confirms that a user holds the permission named by sKey and sets DialogResult to OK on success.
 * On load, the mFGetRightType value in Parameter_Pos picks the mode: 0 shows the user name and
 * password panel, and any other value shows the scan panel and starts tmrGetScan. In scan mode,
 * keystrokes on the read-only txtSetScan build a code in the hidden txtGetScan. Enter calls DoOK,
 * which finds the user by name or by scanned code, checks the boolean column named by sKey and,
 * for the two discount keys, checks dDiscount against mMaxPr_Agio. Callers set sKey and dDiscount
 * before showing the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using KSSecurity;
using System.Data.SqlClient;
using BaseLib;

namespace POS
{
    public partial class frmGetRight : BaseForm
    {
        /// <summary>
        /// DoOK reads dr[sKey], so this must name a column of the ha_RestrictPos/handlers join.
        /// </summary>
        public string sKey = "";                               //传入的权限代码
        /// <summary>
        /// Used only for the two discount keys. With this default, the check fails only when
        /// mMaxPr_Agio is above 99999999.
        /// </summary>
        public decimal dDiscount = 99999999;                   //传入需要该用户设置的低价折扣

        public frmGetRight()
        {
            InitializeComponent();
            txtCode.Focus();
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
        }

        //验证用户权限
        public override void DoOK()
        {
            // The panel made visible in frmGetRight_Load decides which lookup runs.
            if (pnlInput.Visible)
            {
                string strSql = @"SELECT ha_RestrictPos.*, handlers.*
                        FROM ha_RestrictPos INNER JOIN
                        handlers ON ha_RestrictPos.MPos_haID = handlers.ha_grID where handlers.hazdm ='" +txtCode.Text.Replace("'", "''")+@"'";
                DataTable dt = DataHelperLocal.GetDataTable(strSql);
                // When the local join returns no row, handlers data is requested through
                // SysClass.GetRmoUserData and the same local query runs again.
                if (dt.Rows.Count == 0)
                {
                    SysClass ObjSysClass = new SysClass();
                    string strsql = "select * from handlers where hazdm = '" + txtCode.Text.Replace("'", "''") + "'";
                    DataTable dt1 = ObjSysClass.GetRmoUserData( strsql);
                    dt= DataHelperLocal.GetDataTable(strSql);
                }
                if (dt.Rows.Count <= 0)
                {
                    MessageBox.Show("该用户权限不存在！");
                    txtCode.Focus();
                    return;
                }

                DataRow dr = dt.Rows[0];

                string sPassWord = dt.Rows[0]["password"].ToString();
                string newPasswordHash = KSSecurity.Security.Encrypt(txtPassWord.Text);

                // A login passes if the stored value equals either the typed text or its
                // KSSecurity encryption, so both plain and encrypted stored passwords are
                // accepted.
                if (sPassWord != txtPassWord.Text && sPassWord != newPasswordHash)//对比经过HASH计算的密码和数据库中存储的密码(包含未经计算的密码)
                {
                    MessageBox.Show("用户密码错误！");
                    txtPassWord.Focus();
                    return;
                }
                // Convert.ToBoolean throws on DBNull, so the permission column needs a value.
                if (!Convert.ToBoolean(dr[sKey]))
                {
                    MessageBox.Show("该用户没有该权限！");
                    return;
                }
                int haId = CommFunc.ConvertDBNullToInt32(dr["haID"]);
                //判断用户设置的最低低价折扣
                if (sKey == "mOnePr_Agio" || sKey == "mOrderAgio")
                {
                    string strsql = string.Format(@"SELECT ha_RestrictPos.mMaxPr_Agio
                        FROM ha_RestrictPos INNER JOIN
                        handlers ON ha_RestrictPos.MPos_haID = handlers.ha_grID where handlers.haid ={0}", haId);
                    DataTable dt1 = DataHelperLocal.GetDataTable(strsql);
                    if (dt1.Rows.Count == 0)
                    {
                        MessageBox.Show("用户权限不存在！");
                        return;
                    }
                    if (dDiscount < CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["mMaxPr_Agio"]))
                    {
                        MessageBox.Show("该用户没有该权限！");
                        return;
                    }
                }
            }
            else
            {
                // With an empty buffer, Enter on the scan box does nothing.
                if (txtGetScan.Text == "")
                    return;
                string strSql = string.Format(@"SELECT ha_RestrictPos.*, handlers.*
                        FROM ha_RestrictPos INNER JOIN
                        handlers ON ha_RestrictPos.MPos_haID = handlers.ha_grID where handlers.FRightCodeBar ='{0}'", txtGetScan.Text.Replace("'", "''"));
                DataTable dt = DataHelperLocal.GetDataTable(strSql);
                if (dt.Rows.Count <= 0)
                {
                    // Each failure in scan mode clears the buffer and refocuses txtSetScan, so the
                    // next scan starts from an empty code.
                    txtGetScan.Text = "";
                    MessageBox.Show("该授权码的用户不存在！");
                    txtSetScan.Focus();
                    return;
                }

                DataRow dr = dt.Rows[0];
                if (!Convert.ToBoolean(dr[sKey]))
                {
                    txtGetScan.Text = "";
                    MessageBox.Show("该用户没有该权限！");
                    txtSetScan.Focus();
                    return;
                }
                int haId = CommFunc.ConvertDBNullToInt32(dr["haID"]);
                //判断用户设置的最低低价折扣
                if (sKey == "mOnePr_Agio" || sKey == "mOrderAgio")
                {
                    strSql = string.Format(@"SELECT ha_RestrictPos.mMaxPr_Agio
                        FROM ha_RestrictPos INNER JOIN
                        handlers ON ha_RestrictPos.MPos_haID = handlers.ha_grID where handlers.haid ={0}", haId);
                    DataTable dt1 = DataHelperLocal.GetDataTable(strSql);
                    if (dt1.Rows.Count == 0)
                    {
                        txtGetScan.Text = "";
                        MessageBox.Show("用户权限不存在！");
                        txtSetScan.Focus();
                        return;
                    }
                    if (dDiscount < CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["mMaxPr_Agio"]))
                    {
                        txtGetScan.Text = "";
                        MessageBox.Show("该用户没有该权限！");
                        txtSetScan.Focus();
                        return;
                    }
                }
            }

            DialogResult = DialogResult.OK;
        }

        private void frmGetRight_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so Enter in any control moves focus to the next control.
            // txtPassWord's KeyDown also calls DoOK on Enter.
            if (e.KeyChar == (char)Keys.Enter)
            {
                SendKeys.Send("{tab}");
            }
        }

        private void txtPassWord_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.Enter:
                    this.DoOK();
                    break;
                case (int)Keys.Escape:
                    this.Close();
                    break;
            }
        }

        private void txtSetScan_KeyPress(object sender, KeyPressEventArgs e)
        {
            // txtSetScan is read-only, so it shows nothing. Its KeyPress still fires, and each
            // character is collected here.
            txtGetScan.Text = txtGetScan.Text + e.KeyChar.ToString();
        }

        private void txtSetScan_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.Enter:
                    this.DoOK();
                    break;
                case (int)Keys.Escape:
                    this.Close();
                    break;
            }
        }

        private void tmrGetScan_Tick(object sender, EventArgs e)
        {
            // At each tick a buffer shorter than three characters is discarded. Example: two stray
            // keys pressed before a tick are cleared, while a code that already holds three or
            // more characters is kept.
            if (txtGetScan.Text.Length < 3)
            {
                txtGetScan.Text = "";
            }
            
        }

        private void frmGetRight_Load(object sender, EventArgs e)
        {
            // Both panels dock left and the hidden one takes no space, so this width shows just
            // the active panel.
            Width = 450;
            string sql = "select mFGetRightType from Parameter_Pos";
            DataTable dt = DataHelperLocal.GetDataTable(sql);
            //扫描输入,模拟权限输入
            if (CommFunc.ConvertDBNullToInt32(dt.Rows[0]["mFGetRightType"]) == 0)
            {
                
                pnlInput.Visible = true;
                pnlScan.Visible = false;
                txtCode.Focus();
            }
            else
            {
                // The timer runs only in scan mode, where it prunes short input from txtGetScan.
                tmrGetScan.Enabled = true; 
                pnlInput.Visible = false;
                pnlScan.Visible = true;
                txtSetScan.Focus();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
