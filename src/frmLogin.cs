/*
 * Login dialog for the POS client. Before anyone logs in, the constructor and Load handler prefill
 * the user code, apply database upgrades and pending .sql patch files, and copy the clerk list
 * from the remote service into the local handlers table. Pressing OK runs CheckUserPassword
 * against that local table and then CheckClassState, which reconciles the local shift (Pr_PosClass
 * and Parameter_Pos.ClassUser) with the server's shift status and may open the shift-begin dialog.
 * DialogResult.OK is set only when both succeed, and the results are handed on through static
 * SysVar fields. Licence checks against a hardware key or the chain server, and an import of
 * remote orders into local sales tables, sit beside this flow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SqlClient;

using BaseLib;
using Model;
using Newtonsoft.Json;

namespace POS
{
    /// <summary>
    /// 登录窗口
    /// </summary>
    public class frmLogin : BaseForm
    {
        /// <summary>
        /// Key-access object, created again on each getRegister call; every call on it after
        /// FindPort is given KeyPath.
        /// </summary>
        private SoftKeyPWD ytsoftkey;
        /// <summary>
        /// Static, so it is shared by all instances; FindPort fills it through its ref argument.
        /// </summary>
        public static string KeyPath;
        private Label lbOK;
        private Label lbCancel;
        private TextBox textBox1;
        private TextBox textBox2;
        private Label lbBack;
        private Label lb0;
        private Label lb1;
        private Label lb2;
        private Label lb3;
        private Label lb4;
        private Label lb5;
        private Label lb6;
        private Label lb7;
        private Label lb8;
        private Label lb9;
        /// <summary>
        /// The designer places this panel at a fixed position; the constructor re-centres it in
        /// full-screen mode, and it holds every visible control.
        /// </summary>
        private Panel pnlLogin;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 该消息是连锁端登录判断是否有调价单，如果有调价单需要管理员登录才可以继续后面的操作
        /// </summary>
        public bool bCheckHostFlag = false;


        /// <summary>
        /// 配置文件
        /// </summary>
        public frmLogin()
        {
            // The controls must exist before the saved values below are written into them.
            InitializeComponent();

            // Registry values prefill both boxes. After a successful check, CheckUserPassword
            // rewrites username and deletes password, and frmLogin_Load later overwrites textBox1
            // from the INI file.
            object obj = RegistryHelper.ReadValue("username");
            if (obj != null)
            { textBox1.Text = obj.ToString(); }

            object obj2 = RegistryHelper.ReadValue("password");
            if (obj2 != null)
            { textBox2.Text = obj2.ToString(); }
            // A true flag switches the form to borderless full screen. The login panel is then
            // centred by hand, because its position comes from the designer.
            object obj3 = DataHelperLocal.GetValue("SELECT mFullScreeFlag FROM Parameter_Pos");
            if (Convert.ToBoolean(obj3))
            {
                this.WindowState = FormWindowState.Maximized;
                this.ControlBox = false;
                this.MinimizeBox = false;
                this.MaximizeBox = false;
                this.FormBorderStyle = FormBorderStyle.None;
                Rectangle rect = Screen.GetBounds(this);
                int intScreenWidth = rect.Width;
                int intScreenHeigth = rect.Height;
                // The subtraction and /2 are done in integers before the double is assigned, so
                // the result is already truncated: a 1080-pixel screen with the 462-pixel panel
                // gives (1080-462)/2 = 309.
                double dbl = (intScreenHeigth- pnlLogin.Height)/2;
                pnlLogin.Top = (int)dbl;
                dbl = (intScreenWidth - pnlLogin.Width) / 2;
                pnlLogin.Left = (int)dbl;
            }
        }

         /// <summary>
         /// Invisible button that serves as the form's CancelButton.
         /// </summary>
         private Button button1;
         private Label lbl_Register;
         private Label lbl_ShowReg;
         /// <summary>
         /// Returns the FName of the AutoUpdate row with FLastID = 1 and the highest FItemID, which
         /// is the last patch recorded by RemoveSqlFile; SetSysSqlFileUpdate runs only files whose
         /// names compare numerically greater. With no rows, a fixed fallback value is returned
         /// instead.
         /// </summary>
         public string GetSqlUpdateFile()
         {
             string strSQL = string.Format("Select Top 1 FItemID,FName as FNumber from AutoUpdate where FLastID = 1 Order by FItemID desc");
             DataTable dtSqlUpdateFile = DataHelperLocal.GetDataTable(strSQL);
             if (dtSqlUpdateFile.Rows.Count == 0)
             { return "20150922000"; }
             else
             { return dtSqlUpdateFile.Rows[0]["FNumber"].ToString();}
         }

         /// <summary>
         /// 清除数据
         /// </summary>
         private void SetDataClear()
         {
             // Keeps two days of web-service and user logs: rows older than GETDATE() - 2
             // (datetime minus a whole number of days) are removed. Errors are swallowed, and an
             // error in the first delete skips the second.
             string strSQL = "delete t_WebServiceLog where FDateTime < GETDATE() - 2";
             try
             {
                 DataHelperLocal.ExecuteSQL(strSQL);
                 strSQL = "delete t_UserLog where FDate < GETDATE() - 2";
                 DataHelperLocal.ExecuteSQL(strSQL);
             }
             catch (Exception)
             {
             }
         }

         /// <summary>
         /// 自动升级
         /// </summary>
         private void SetSysAutoUpdate()
         {
             // GetRmoState(true) refreshes SysVar.NetState; when offline, the version check is
             // skipped entirely.
             RmoWebService.GetRmoState(true);
             if (!SysVar.NetState)
                 return;

             // One batch records this POS's version, login time and user on its Storage row, then
             // returns FSrvVersion only when it is greater than the POS version, so any returned
             // row means an upgrade is due. The values are formatted in without quotes.
             string strSQL = "Update Storage set FPosVersion = {0},FPosLoginTime = GETDATE(),FPosLoginUserID = {1} where stid = {2} " +
                             "Select FSrvVersion from Storage where FSrvVersion > {0} and stid = {2}";
             strSQL = string.Format(strSQL,SysVar.sPosVersion, SysVar.iUserID, SysVar.iStockID);
             try
             {
                 DataSet ds = RmoWebService.GetPosDataSetBySql(strSQL);
                 if (ds != null)
                 {
                     // A null DataSet or an empty table lets login carry on without prompting.
                     DataTable dt = ds.Tables[0];
                     if (dt.Rows.Count > 0)
                     {
                         MessageBox.Show("检测到新版本，请升级。");
                         if (File.Exists(Application.StartupPath + "\\AutoUpdate.exe"))
                         {
                             // The updater is started with this executable's path as its argument,
                             // then the application exits. If AutoUpdate.exe is absent, only the
                             // message is shown and the method returns.
                             Process.Start(Application.StartupPath + "\\AutoUpdate.exe", Application.ExecutablePath);
                             Application.Exit();
                             return;
                         }
                     }
                 }
             }
             catch (Exception ex)
             {
                 MessageBox.Show(ex.Message);
             }            
         }

         /// <summary>
         /// 数据库升级补丁
         /// </summary>
         /// <returns></returns>
         public bool SetSysSqlFileUpdate()
         {
             // Runs each pending .sql patch in the Data folder in turn and stops at the first
             // failure, which leaves that file and any later ones for the next start.
             bool bOk = false;

             // The dialog is never shown; it only carries the path of the Data folder under the
             // startup directory.
             FolderBrowserDialog dlg = new FolderBrowserDialog();
             dlg.SelectedPath = Application.StartupPath + "\\Data";
             string sLine;
             string sResult = "";
             string strSQL = "";
             // If the Data folder does not exist, Directory.GetFiles throws before any file is
             // tried.
             string[] files = Directory.GetFiles(dlg.SelectedPath, "*.sql");
             string sFileName = GetSqlUpdateFile();
             foreach (string file in files)
             {
                 string bakName = System.IO.Path.GetFileNameWithoutExtension(file);
                 // Names are compared as numbers. With 1005 as the last recorded name, files 1003
                 // and 1005 are skipped and 1006 runs.
                 if (CommFunc.ConvertDBNullToDecimal(sFileName) >= CommFunc.ConvertDBNullToDecimal(bakName))
                 {
                     continue;
                 }

                 // The hidden RichTextBox is cleared and refilled line by line with CRLF endings,
                 // using the system default encoding; its text becomes the script.
                 rtb_SQL.Clear();
                 StreamReader sr = new StreamReader(file, Encoding.Default);
                 while (sr.Peek() != -1)
                 {
                     sLine = sr.ReadLine();
                     rtb_SQL.Text += sLine + "\r\n";
                 }
                 sr.Close();

                 try
                 {
                     sResult = "";
                     strSQL = rtb_SQL.Text;
                     // An empty return string counts as success. Only then is the file moved away
                     // and recorded, so a failing file stays in place and is retried on the next
                     // start.
                     sResult = DataHelperLocal.ExecuteAtWithGo(strSQL);
                     if (sResult == "")
                     {
                         RemoveSqlFile(file, bakName);
                     }
                     else
                     {
                         MessageBox.Show("执行[" + bakName + "]时出错：" + sResult);
                         bOk = false;
                         return bOk;
                     }
                 }
                 catch (Exception ex)
                 {
                     // An exception is handled like a returned error text, with line breaks and
                     // double quotes stripped from the message.
                     sResult = ex.Message.Replace("\r\n", "").Replace("\"", "");
                     MessageBox.Show("执行[" + bakName + "]时出错：" + sResult);
                     bOk = false;
                     return bOk;
                 }
             }

             return bOk;
         }


         /// <summary>
         /// 移除文件
         /// </summary>
         /// <param name="file"></param>
         /// <param name="sFileName"></param>
         private void RemoveSqlFile(string file,string sFileName)
         {
             try
             {
                 // The file is copied into Temp, overwriting any copy of the same name, before the
                 // original is deleted. Its name is then inserted with FLastID = 1, so
                 // GetSqlUpdateFile returns it next time. If Temp is missing, the copy throws: the
                 // file stays, nothing is recorded, and it runs again on the next start.
                 String toPath = Application.StartupPath + "\\Temp\\" + System.IO.Path.GetFileName(file);
                 File.Copy(file, toPath, true);

                 File.Delete(file);
                 string strSQL = string.Format("Insert into AutoUpdate(FName,FLastID) values('{0}',1)", sFileName.Replace("'", "''"));
                 DataHelperLocal.ExecuteSQL(strSQL);
             }
             catch (Exception ex)
             {
                 string sResult = ex.Message.Replace("\r\n", "").Replace("\"", "");
                 MessageBox.Show("执行[" + sFileName + "]时出错：" + sResult);
             }
         }

        /// <summary>
        /// Makes the login panel visible after the base class's FormShowed handling.
        /// </summary>
        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            pnlLogin.Visible = true;
        }

        /// <summary>
        /// Its checked state is loaded from the NetStatus INI value and can be changed by F8 and by
        /// the context menu; lbOK_Click reads it.
        /// </summary>
        private CheckBox chb_WebServiceFlag;

        /// <summary>
        /// 确定用户是否有登陆权限
        /// </summary>
        /// <returns></returns>
        private bool CheckUserPassword()
        {
            // Checks the typed user against the local handlers table, loads the user's identity
            // and rights into SysVar, then tries a remote login whose failure is only reported.
            // Returns false for an empty code, an unknown user, a wrong password or a user without
            // storeId.
            bool result = false;
            if (textBox1.Text.Length == 0)
            {
                MessageBox.Show(this, "用户编码不能为空!", "提示");
                textBox1.Focus();
                return false;
            }

            SysClass sysc = new SysClass();
            // Looks the user up by uses_name, with single quotes doubled; only the first matching
            // row is used.
            string sqlClerk = "select * from handlers where uses_name = '" + textBox1.Text.Replace("'", "''") + "'";
            DataTable dtClerk = DataHelperLocal.GetDataTable(sqlClerk);
            if (dtClerk == null || dtClerk.Rows.Count == 0)
            {
                MessageBox.Show("用户不存在!", "提示");
                return false;
            }
            string sPassWord = dtClerk.Rows[0]["password"].ToString();
            string sMd5PassWord = KSSecurity.Security.Md5For32(textBox2.Text);
            // Passes when the stored password equals the MD5 of the input, or when it equals the
            // typed text and differs in length from the hash. With 1234 stored and 1234 typed, the
            // left part is false, so it passes; a stored value of hash length must match the hash.
            if ((sPassWord !=textBox2.Text || sPassWord.Length == sMd5PassWord.Length) && sPassWord != sMd5PassWord)
            {
                MessageBox.Show("输入的用户密码错误!", "提示");
                return false;
            }

            // Only the user name is remembered; any stored password is removed from the registry.
            RegistryHelper.WriteValue("username", textBox1.Text);
            RegistryHelper.DeleteValue("password");

            DataRow rsClerk = dtClerk.Rows[0];
            // These SysVar fields are filled before the storeId test, so a user rejected for
            // having no store still leaves them set.
            SysVar.iUserID = Convert.ToInt32(rsClerk["haID"].ToString());
            SysVar.sUCode = rsClerk["hazdm"].ToString();
            SysVar.sUName = rsClerk["hamc"].ToString();
            if (rsClerk["storeId"] == DBNull.Value)
            {
                MessageBox.Show("用户未绑定门店无法登录", "提示");
                return false;
            }
            SysVar.userStoreId = Convert.ToInt32(rsClerk["storeId"] == DBNull.Value ? 0 : rsClerk["storeId"]);
            SysVar.userName = rsClerk["uses_name"].ToString();
            SysVar.storeName = rsClerk["storeName"].ToString();
            // attrs is optional JSON; when it is empty, SysVar.userRights keeps whatever value it
            // already had.
            var userarrts = Convert.ToString(rsClerk["attrs"] == DBNull.Value ? "" : rsClerk["attrs"]);
            if (!string.IsNullOrEmpty(userarrts))
            {
                SysVar.userRights = JsonConvert.DeserializeObject<UserRights>(userarrts);
            }

            try
            {
                // The remote login runs only after local success and cannot block it: a null
                // reply, a non-zero code or an exception just shows a message, and the method
                // still returns true.
                TRLYResp trLY = TRLYService.Login(textBox1.Text, textBox2.Text);
                if (trLY == null || trLY.code != 0)
                {
                    MessageBox.Show(trLY?.msg??"远程服务器连接失败", "提示");
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                MessageBox.Show(ex.Message, "提示");
            }

            return true;
        }

        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbOK_Click(object sender, EventArgs e)
        {
            // Steps run in a fixed order: credentials first, then saving the user code to the INI
            // file and LED setup, then the shift check. DialogResult.OK, which closes this modal
            // form, is set only when CheckClassState succeeds; otherwise the form stays open for
            // another try.
            string strTimeStamp = SysFunction.GetTimeStamp().ToString();
            string strUCode = KSSecurity.Security.Encrypt("000000");
            string strPwd = KSSecurity.Security.Decrypt("");

            // Only a checked box writes the flag; an unchecked box leaves SysVar.bWebServiceFlag
            // at its current value.
            if (chb_WebServiceFlag.Checked)
                SysVar.bWebServiceFlag = false;//false 禁止断网登录

            if (!CheckUserPassword()) return;

            API.IniWriteValue("Local", "UserID", textBox1.Text, API.sIniFile);//记住UserID
            SysClass sc = new SysClass();
            sc.SetLedPara();

            if (CheckClassState())
            {
                // Old log rows are purged only after a successful shift check.
                SetDataClear();
                this.DialogResult = DialogResult.OK; //工作班次正确          
            }
            else //重填
            {
            }
        }

        private bool getRegister()
        {
            try
            {
                // Hardware-key licence check. A missing key, a model number outside the accepted
                // range or any exception falls back to getRegister_Rmo. A failed string read, or a
                // stored code that does not match the one derived from the key ID, returns false
                // without that fallback.
                ytsoftkey = new SoftKeyPWD();

                //返回 0=OK
                if (ytsoftkey.FindPort(0, ref KeyPath) != 0)
                {
                    SysVar.bReg = false;
                    return getRegisterTry(true);
                }

                int nMoney = 0;
                int nCnt = 0;
                // GetID fills nCnt, which is both tested as a model range and used as the input
                // for the expected code.
                ytsoftkey.GetID(ref nMoney, ref nCnt, KeyPath);

                if (nCnt > 602010 && nCnt < 699999)//加密锁型号
                {
                    //验证功能代码
                    string sText1;
                    string sText = nCnt.ToString();
                    sText1 = "";
                    short intAdd = 37;
                    if (ytsoftkey.YReadString(ref sText1, 0, intAdd, "ffffffff", "ffffffff", KeyPath) != 0)
                    {
                        MessageBox.Show("读字符串失败");
                        return false;
                    }

                    // Characters 1 to 36 of the trimmed stored string are compared. A string
                    // shorter than 37 characters throws here and lands in the E003 fallback.
                    string ss1 = sText1.ToString().Trim().Substring(1, 36);

                    // Expected code: the ID is encrypted, wrapped in a fixed prefix and suffix,
                    // encrypted again and cut to its first 36 characters.
                    string ss33 = "K*" + KSSecurity.Security.Encrypt(sText) + "&8";
                    string ss2 = KSSecurity.Security.Encrypt(ss33).Substring(0, 36);

                    if (ss1 != ss2)
                    {
                        SysVar.bReg = false;
                        MessageBox.Show("软件加密锁注册码错误(错误号:E001)。");
                        return false;
                    }

                    SysVar.bReg = true;

                    return true;
                }
                else
                {
                    MessageBox.Show("软件加密锁错误(错误号:E002)。");
                    SysVar.bReg = false;
                    return getRegisterTry(true);
                }
            }
            catch
            {
                MessageBox.Show("软件加密锁错误(错误号:E003)。");
                SysVar.bReg = false;
                return getRegisterTry(true);
            }
        }

        private bool getRegisterTry(bool isShowMsg)
        {
            // Delegates to the chain-server check; isShowMsg does not change what happens.
            return getRegister_Rmo();
        }

        /// <summary>
        /// 如果班次收银员没退，则保持当班模式
        /// </summary>
        /// <returns></returns>
        private bool CheckClassState()
        {

            // Decides whether this user may work the current shift. It makes sure there is a valid
            // POS number and loads Parameter_Pos. An empty or unknown ClassUser leads to the
            // shift-begin dialog, and a different user is refused. For the same user, the open
            // shift is checked for its date and against the server's status.
            string strSQL = "";
            SysVar.iStockID = 0;
            SysClass sc = new SysClass();
            sc.GetSysPara();
            // GetSysPara loads SysVar.iClientPosID. A number below 2000 forces the POS selection
            // dialog, and cancelling that dialog refuses login.
            if (SysVar.iClientPosID < 2000)
            {
                MessageBox.Show("机台号无效，请选择机台号！");
                frmPosInfoSel fPosInfo = new frmPosInfoSel();
                if (fPosInfo.ShowDialog() != DialogResult.OK)
                {
                    MessageBox.Show("机台号无效！");
                    return false;
                }
                fPosInfo.Dispose();
            }

            DataRow rsSysPara;
            // After the first pass, only the path that clears ClassUser loops back; that next pass
            // reads the now-empty ClassUser and returns through showClassBegin.
            while (true)
            {
                strSQL = "SELECT * FROM Parameter_Pos";
                DataTable dtSysPara = DataHelperLocal.GetDataTable(strSQL);
                // Parameter_Pos must hold a row; Rows[0] throws otherwise.
                rsSysPara = dtSysPara.Rows[0];
                SysVar.financeID = CommFunc.ConvertDBNullToInt32(rsSysPara["FfinanceID"]);
                int mAutoDeletePosDays = CommFunc.ConvertDBNullToInt32(rsSysPara["mFAutoDeletePosDays"]);
                // The purge of old sales runs on every pass whenever the retention-days setting is
                // above zero.
                if (mAutoDeletePosDays > 0)
                    SetSysAutoClearData(mAutoDeletePosDays);

                strSQL = "SELECT * FROM Storage where stid = "+SysVar.iStockID;
                DataTable dtStorage = DataHelperLocal.GetDataTable(strSQL);
                if (rsSysPara["ClassUser"].ToString() == "")
                {
                    return showClassBegin();
                }

                //原先已登录过
                strSQL = string.Format("SELECT * FROM handlers where hazdm='{0}'",rsSysPara["ClassUser"].ToString().Replace("'", "''"));
                DataTable dtClerk = DataHelperLocal.GetDataTable(strSQL);
                if (dtClerk.Rows.Count != 0)
                {
                    break;
                }

                //如果数据库中不存在上次登录得收银员，则清除数据库上次登录收银员
                strSQL =" update Parameter_Pos set ClassUser='' ";
                DataHelperLocal.ExecuteSQL(strSQL);
            }

            // ClassUser holds the hazdm of the user who began the shift; anyone else is refused
            // until that shift is handed over.
            if (rsSysPara["ClassUser"].ToString() != SysVar.sUCode)
            {
                string msg = "用户["+ rsSysPara["ClassUser"].ToString()+"]未交班，不能当班!";
                MessageBox.Show(msg);
                return false;
            }

            // PosClassInterID points at the open shift; if its Pr_PosClass row is missing, the
            // user is sent to begin a new shift.
            SysVar.iClassID = Convert.ToInt32(rsSysPara["PosClassInterID"].ToString());
            strSQL = "SELECT * FROM Pr_PosClass WHERE KInterID =" + SysVar.iClassID.ToString();
            DataTable dtPosClass = DataHelperLocal.GetDataTable(strSQL);
            if (dtPosClass.Rows.Count == 0)
            {
                MessageBox.Show("当前班次不存在，请当班！");
                return showClassBegin();
            }

            // Dates are compared as yyyyMMdd text, so a shift begun at 23:50 yesterday no longer
            // matches a few minutes after midnight. If a row with FSetClassType = 1 exists, the
            // main window's hand-over routine runs and login is refused; otherwise a shift
            // spanning two days is allowed.
            string sDateC = CommFunc.ConvertDBNullToDateTime(dtPosClass.Rows[0]["BeginTime"]).ToString("yyyyMMdd");
            SysVar.iClassBillNo = dtPosClass.Rows[0]["ClassBillNo"].ToString();
            string sDateL = DateTime.Now.ToString("yyyyMMdd");
            if (sDateC != sDateL)
            {
                strSQL = "SELECT FSetClassType FROM Parameter_Pos WHERE FSetClassType = 1";
                if (DataHelperLocal.CheckData(strSQL))
                {
                    MessageBox.Show("不能跨日期收银，请交班！");
                    frmMainWin frmWin = new frmMainWin();
                    frmWin.BindRsPos();
                    frmWin.A_setClassTo();
                    return false;
                }
            }
            // The server's view of the shift decides the rest. ncStatus 1 refuses login, 2 closes
            // the shift locally, 3 sets SysVar.hasPushToNc, and any other value just continues. A
            // non-zero reply code refuses login.
            TRLYResp TRLY = TRLYService.GetPosClass(SysVar.iClassBillNo);
            if(TRLY.code == 0)
            {
                // data is re-serialized and parsed again to turn the loosely typed payload into a
                // CoreCmsPosClass.
                CoreCmsPosClass posClass = JsonConvert.DeserializeObject<CoreCmsPosClass>(JsonConvert.SerializeObject(TRLY.data));
                if(posClass.ncStatus == 1)
                {
                    MessageBox.Show("服务端NC交班中,请稍等登录");
                    return false;
                }
                else if (posClass.ncStatus == 2)
                {
                    strSQL = "select sum(PRealAmount) from pr_posK where mClassID="+ SysVar.iClassID.ToString();
                    // A shift with no sales sums to DBNull, which is treated as 0. The server's
                    // classOrderAmount must equal this sum exactly; otherwise login stops and both
                    // amounts are shown.
                    decimal clsorderamount =Convert.ToDecimal(DataHelperLocal.GetValue(strSQL)==DBNull.Value?0: DataHelperLocal.GetValue(strSQL));
                    if (posClass.classOrderAmount != clsorderamount)
                    {
                        MessageBox.Show(string.Format("服务端订单金额{0}与收银端金额{1}不一致，【{2}】", posClass.classOrderAmount, clsorderamount, posClass.invoiceNo));
                        return false;
                    }
                    // First refreshes FBillCount from the Pr_PosK row count for every open shift
                    // linked to headquarters (FHeaQ_InterID > 0).
                    strSQL = "Update Pr_PosClass set FBillCount = b.FBillCount FROM dbo.Pr_PosClass AS a INNER JOIN\r\n" +
                  "                              (SELECT mClassID, COUNT(KInterID) AS FBillCount FROM dbo.Pr_PosK\r\n" +
                  "                              GROUP BY mClassID) AS b ON a.KInterID = b.mClassID\r\n" +
                  "                              WHERE (ISNULL(a.FOffWorkFlag, 0) = 0) AND (a.FHeaQ_InterID > 0)";
                    DataHelperLocal.ExecuteSQL(strSQL);
                    // Stores the server's invoice number on this shift and sets FStepsFlag01.
                    strSQL = "Update Pr_PosClass set FBillcode = '{0}',FStepsFlag01 = 1 where KInterID = {1}";
                    strSQL = string.Format(strSQL,posClass.invoiceNo, SysVar.iClassID);
                    DataHelperLocal.ExecuteSQL(strSQL);
                    SysClass sysc = new SysClass();
                    sysc.setPosClassBillCount(SysVar.iClassID);
                    // Final batch: recounts this shift's bills, stamps EndTime and FOffWorkFlag =
                    // 1, and clears ClassUser and InBoxMoney, so the local shift is closed to
                    // match the server before a new one is begun.
                    strSQL = string.Format("Declare @iClassID int set @iClassID ={0}\r\n" +
                                          "Update Pr_PosClass set FBillCount = b.FBillCount FROM dbo.Pr_PosClass AS a INNER JOIN\r\n" +
                                          "(SELECT mClassID, COUNT(KInterID) AS FBillCount FROM dbo.Pr_PosK\r\n" +
                                          "GROUP BY mClassID) AS b ON a.KInterID = b.mClassID WHERE (a.KInterID = @iClassID)\r\n" +
                                          "Update Pr_PosClass set EndTime = GetDate(),FOffWorkFlag = 1 where KInterID = @iClassID                 \r\n" +
                                          "Update Parameter_Pos set ClassTime = getdate(),ClassUser ='',InBoxMoney=0 ",SysVar.iClassID);
                    string resu = DataHelperLocal.ExecuteSQL(strSQL);
                    return showClassBegin();
                }
                else if(posClass.ncStatus == 3)
                {
                    SysVar.hasPushToNc = 1;
                }
            }
            else
            {
                MessageBox.Show("服务端班次查询异常"+TRLY.msg);
                return false;
            }

            return true;
        }

        private bool showClassBegin()
        {
            // Shows the shift-begin dialog and returns true whatever its result, so
            // CheckClassState succeeds on this path even when the dialog is cancelled.
            frmClassBegin f1 = new frmClassBegin();
            if (f1.ShowDialog() == DialogResult.Cancel)
            {
                return true;
            }
            else
            {
                return true;
            }
        }

        private void lbBack_Click(object sender, EventArgs e)
        {
            // Sends a backspace keystroke. Labels cannot take focus, so it reaches the text box
            // that was last focused.
            SendKeys.Send("\b");
        }

        private void LabelClicked(object sender, EventArgs e)
        {
            if (sender is Label)
            {
                // The character comes from the control name, so lb7 gives 7; lbBack and lbClear
                // are wired to their own handlers.
                string sName = (sender as Label).Name;
                SetText(sName.Replace("lb",""));
            }
        }

        private void SetText(string sChar)
        {
            // Typing works by putting the text on the clipboard and sending Ctrl+V. This replaces
            // the user's clipboard contents and inserts at the caret of the focused box.
            Clipboard.SetText(sChar);
            SendKeys.Send("^v");
        }

        private Label lbClear;
  
        private void lbClear_Click(object sender, EventArgs e)
        {
            // Clears whichever text box has focus; clicking a label does not move ActiveControl,
            // because labels are not selectable.
            if (this.ActiveControl is TextBox)
            {
                (this.ActiveControl as TextBox).Clear();
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the user box moves to the password box; Enter in the password box submits,
            // like OK.
            if(e.KeyChar == '\r')
            {
                textBox2.Focus();
            }
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                lbOK_Click(null, null);
            }
        }

        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            // The Up arrow in the password box and the Down arrow in the user box move between the
            // two boxes.
            if(e.KeyValue == (int)Keys.Up)
            {
                textBox1.Focus();
            }
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Down)
            {
                textBox2.Focus();
            }
        }

        /// <summary>
        /// 检测客户端日期和服务端日期是否相差太大
        /// </summary>
        /// <returns></returns>
        private bool CheckClientDate()
        {
            // Both sides are reduced to midnight of their date before DATEDIFF(HOUR), so the
            // result is a multiple of 24 and the limit of 12 rejects any different calendar day:
            // one day apart gives 24 > 12. A null or empty reply lets login continue.
            string sCurDateClient = System.DateTime.Now.ToString("yyyy-MM-dd");
            string strSQL = string.Format("select abs(datediff(HOUR,'{0}',CONVERT(varchar(10),Getdate(),120))) as daysum", sCurDateClient);
            DataTable dtDateSum = RmoWebService.GetPosDataTableBySql(strSQL);
            if (dtDateSum == null || dtDateSum.Rows.Count == 0)
                return true;

            if (CommFunc.ConvertDBNullToInt32(dtDateSum.Rows[0]["daysum"]) > 12)
            {
                MessageBox.Show("本机系统日期与服务器不符，请更改本机系统日期。");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 清除数据，保留数据天数
        /// 20190130 讨论重新设计自动清楚数据功能
        /// 必须当班以后才能自动清楚数据，所有交班后不允许清除任何数据
        /// </summary>
        /// <param name="mDays"></param>
        private void SetSysAutoClearData(int mDays)
        {
            // One batch in one transaction. Uploaded (K_UpBz = 1) sales older than mDays days go
            // first, then details and payments whose header no longer exists, then closed,
            // uploaded, older shifts with no remaining sales. Gift and promotion rows use a fixed
            // 60 days instead. With mDays = 30, an uploaded sale dated 31 days ago is removed.
            string strSQL = "Delete Pr_PosK where PPOSDate < GETDATE() - @mDays and K_UpBz = 1\r\n" +
                            "Delete Pr_PosMx where MInterID not in (Select KInterID from Pr_PosK)\r\n" +
                            "Delete Pr_PosPay where MInterID not in (Select KInterID from Pr_PosK)\r\n" +
                            "Delete Pr_PosClass where KInterID > 0 and BeginTime < GETDATE() - @mDays and K_UpBz = 1 \r\n" +
                            "and FOffWorkFlag = 1 and KInterID not in (Select mClassID from Pr_PosK)\r\n" +
                            "delete Pr_LargessK where EndDate < GETDATE() - 60\r\n" +
                            "Delete Pr_LargessMx where MInterID not in (Select KInterID from Pr_LargessK)\r\n" +
                            "Delete SalesPromotion where mTime_End < GETDATE() - 60";
                            
            SqlConnection conn = new SqlConnection(SysVar.sLocalCon);
            conn.Open();
            SqlTransaction sqlT = conn.BeginTransaction();
            try
            {
                SqlCommand cmd = new SqlCommand(strSQL,conn);
                cmd.Connection = conn;
                cmd.Transaction = sqlT;
                cmd.Parameters.Clear();
                // mDays is passed as a typed parameter and is used by both date tests.
                cmd.Parameters.Add("@mDays", SqlDbType.Int).Value = mDays;
                cmd.ExecuteNonQuery();
                sqlT.Commit();
            }
            catch (Exception)
            {
                // Any failure rolls the whole batch back without a message, so no partial purge
                // remains.
                sqlT.Rollback();
            }
            finally
            {
                conn.Close();
                conn = null;
            }
        }

        /// <summary>
        /// Steps run in this order before the user can act: DataBaseUpgrade, pending .sql files,
        /// INI settings, the B_UpdateTime read, a token request, then the clerk sync.
        /// </summary>
        private void frmLogin_Load(object sender, EventArgs e)
        {
            lbl_Register.Visible = false;
            this.Text =SysVar.sVersion;

            SysAutoUpdate sysA = new SysAutoUpdate();

            sysA.DataBaseUpgrade();

            SetSysSqlFileUpdate();

            // The INI UserID replaces the user name that the constructor took from the registry.
            textBox1.Text = API.IniReadValue("Local", "UserID", API.sIniFile);
            string versionStr = API.IniReadValue("Local", "UserCorp", API.sIniFile);
            // A NetStatus of 0 leaves the offline checkbox clear, and any other number ticks it;
            // the menu caption is set to match.
            int webServiceFlag = CommFunc.ConvertDBNullToInt32(API.IniReadValue("Local", "NetStatus", API.sIniFile));
            if (webServiceFlag == 0)
            {
                chb_WebServiceFlag.Checked = false;
                tsm_SetWebServiceFlag.Text = "默认为断网登录";
            }
            else
            {
                chb_WebServiceFlag.Checked = true;
                tsm_SetWebServiceFlag.Text = "默认为联网登录";
            }
            // A non-empty UserCorp overrides both the title and SysVar.sVersion set just above.
            if (versionStr != "")
            {
                this.Text = versionStr;
                SysVar.sVersion = versionStr;
            }

            string strSQL = "SELECT FIdentify FROM B_UpdateTime";
            DataTable dtB_UpdateTime = DataHelperLocal.GetDataTable(strSQL);
            // B_UpdateTime must contain a row; Rows[0] throws otherwise.
            DataRow rsB_UpdateTime = dtB_UpdateTime.Rows[0];
            SysVar.sFIdentify = CommFunc.ConvertDBNullToString(rsB_UpdateTime["FIdentify"]);

            TRLYService.GetPosToken();
            // Syncing clerks into handlers here lets CheckUserPassword find users that were added
            // on the server.
            A_GetPosBase_User(5);
        }

        private void frmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form before the focused box. Escape closes
            // the form, F12 or F9 open registration, and F8 is tested on its own to tick the
            // offline checkbox.
            if (e.KeyValue == (int)Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyValue == (int)Keys.F12 || e.KeyValue == (int)Keys.F9)
            {
                lbl_Register_Click(null, null);
            }
            if (e.KeyValue == (int)Keys.F8)//F8
            {
                tsm_NetState_Click(null, null);
            }
        }

     

        private void button1_Click(object sender, EventArgs e)
        {
            // Runs when the hidden CancelButton is activated; its DialogResult is Cancel.
            this.Close();
        }

        private void lbCancel_Click(object sender, EventArgs e)
        {
            this.Close();           
        }

         private void lbl_Register_Click(object sender, EventArgs e)
         {
             // Registration needs valid credentials first; system parameters are reloaded before
             // the verification dialog opens.
             if (!CheckUserPassword())
                 return;

             SysClass sc = new SysClass();
             sc.GetSysPara();
             frmVerification From = new frmVerification();
             From.ShowDialog();
         }

         private void lbl_ShowReg_Click(object sender, EventArgs e)
         {
             // lbl_Register starts hidden (Load hides it) and appears only through this label or
             // the register menu item.
             lbl_Register.Visible = true;
         }



         private ToolStripMenuItem tsm_Register;
         private ContextMenuStrip cms_Set;
         private ToolStripSeparator toolStripMenuItem1;
         private RichTextBox rtb_SQL;
         private ToolStripMenuItem tsm_RmoSet;
         private ToolStripMenuItem tsm_NetLogin;
         private ToolStripMenuItem tsm_NetState;
         private ToolStripMenuItem tsm_SetWebServiceFlag;


         /// <summary>
         /// 进入系统连锁总部确认
         /// </summary>
         /// <returns></returns>
         private bool getRegister_Rmo()
         {
             RmoWebService.GetRmoState(true);//强制刷新网络状态
             // When offline, or when the server returns no table, the check passes.
             if (!SysVar.NetState) return true;

             // Looks for an unexpired terminal licence for this POS or its stock whose FUserPW
             // matches, via pwdcompare, a value built from FEndTime shifted by FItemID days. The
             // row with the latest FEndTime wins, and FDiffDate holds the days left.
             string strSQL = "Select FClientID,DATEDIFF(day,Getdate(),FEndTime) AS FDiffDate from B_POSTerminal where pwdcompare(CONVERT(varchar(10),DATEADD(DAY,FItemID,FEndTime),112), FUserPW)=1 and (FClientID = {0} or FStockID = {1}) and FEndTime >= CONVERT(varchar(10),Getdate(),112) order by FEndTime desc";
             strSQL = string.Format(strSQL, SysVar.iClientPosID, SysVar.iStockID);
             DataTable dtTerminal = RmoWebService.GetPosDataTableBySql(strSQL);
             if (dtTerminal == null) return true;
             if (dtTerminal.Rows.Count > 0)
             {
                 int iDateCount = CommFunc.ConvertDBNullToInt32(dtTerminal.Rows[0]["FDiffDate"]);
                 // Fewer than 15 days left gives a warning, and fewer than 1 also refuses: 10 days
                 // warns and passes, 0 warns and fails.
                 if (iDateCount < 15)
                 {
                     string sMsg = "软件将在【" + iDateCount.ToString() + "】天后过期，请及时注册！";
                     MessageBox.Show(sMsg);
                 }

                 if (iDateCount < 1) return false;
                 return true;
             }
             else
             {
                 // With no valid licence, a POS the server does not know gets a lease record and a
                 // 15-day send. A known POS without a valid licence falls back to
                 // getRegisterDays_POS and is refused whatever that returns.
                 strSQL = "Select FClientID from B_POSTerminal where FClientID = {0}";
                 strSQL = string.Format(strSQL, SysVar.iClientPosID);
                 DataTable dtTer = RmoWebService.GetPosDataTableBySql(strSQL);
                 if (dtTer == null) return true;
                 if (dtTer.Rows.Count == 0)
                 {
                     SysFunction sysF = new SysFunction();
                     string sPBillNo = sysF.GetBillNo("POSDH", "Pr_PosK", "PBillNo");
                     frmVerificationPay f2 = new frmVerificationPay();
                     int K = f2.SaveSysLeasePay(sPBillNo, 7, 0);
                     // A result of 0 from SaveSysLeasePay means no lease record was made.
                     if (K == 0)
                     {
                         MessageBox.Show("注册失败，可能无法连接网络！");
                         return false;
                     }
                     else
                     {
                         int mDays = 15;
                         if (!f2.SendSysLeasePay(K, mDays))
                         {
                             MessageBox.Show("生成注册失败，可能无法连接网络！");
                             return false;
                         }

                         return true;
                     }                     
                 }
                 else
                 {
                     getRegisterDays_POS();
                     return false;
                 }
             }
         }

         /// <summary>
         /// 计算剩余允许使用天数
         /// </summary>
         /// <returns></returns>
         private int getRegisterDays_POS()
         {
             //获取保存信息
             try
             {
                 // Reads the stored verification blob, decodes it, adds braces around it and
                 // parses it as JSON; the result is used only when its mHostname equals the SQL
                 // Server machine name. Days left are TimeTotal minus Times, floored at 0, so 30
                 // and 12 give 18; with days left, a lease for that many days is issued. Any
                 // exception returns 0.
                 string strSQL = "select mFVerification from Parameter_Pos";
                 object oNotes = DataHelperLocal.GetValue(strSQL);
                 strSQL = "SELECT SERVERPROPERTY('MachineName')";
                 string mServerName = CommFunc.ConvertDBNullToString(DataHelperLocal.GetValue(strSQL));
                 string mCookies = SysFunction.GetString((byte[])oNotes);

                 //解码
                 String mNotes = Encry.Decode(mCookies);//解码

                 //解析
                 LitJson.JsonData jsonNotes;
                 jsonNotes = LitJson.JsonMapper.ToObject("{" + mNotes + "}");
                 string sMainServer = jsonNotes["mHostname"].ToString();
                 if (mServerName == jsonNotes["mHostname"].ToString())
                 {
                     string mFirst = jsonNotes["First"].ToString();  //安装日期
                     string mTimes = jsonNotes["Times"].ToString();  //检测次数
                     string mTotal = jsonNotes["TimeTotal"].ToString();  //允许次数
                     int mDays = CommFunc.ConvertDBNullToInt32(mTotal) - CommFunc.ConvertDBNullToInt32(mTimes);
                     if (mDays < 1) mDays = 0;
                     if (mDays > 0)
                     {
                         SysFunction sysF = new SysFunction();
                         string sPBillNo = sysF.GetBillNo("POSDH", "Pr_PosK", "PBillNo");
                         frmVerificationPay f2 = new frmVerificationPay();
                         int K = f2.SaveSysLeasePay(sPBillNo, 7, 0);
                         if (K > 0)
                             f2.SendSysLeasePay(K, mDays);
                     }
                     return mDays;
                 }
                 else
                 {
                     return 0;
                 }
             }
             catch
             {
                 return 0;
             }
         }

         private void tsm_Register_Click(object sender, EventArgs e)
         {
             lbl_Register.Visible = true;
             lbl_Register_Click(null, null);
         }

         private void tsm_NetState_Click(object sender, EventArgs e)
         {
             // Only ticks the box; clearing it is done on the checkbox itself or with the
             // context-menu toggle.
             chb_WebServiceFlag.Checked = true;
         }

         private void tsm_RmoSet_Click(object sender, EventArgs e)
         {
             // Opening the remote connection settings requires both boxes to hold a fixed value;
             // the handlers table is not consulted.
             if (textBox1.Text != "8888" || textBox2.Text != "8888")
             { MessageBox.Show("请输入超级用户名和密码！"); return; }
             frmConnectToRmo ftr = new frmConnectToRmo();
             ftr.ShowDialog();
             ftr.Dispose();
         }

         private void tsm_NetLogin_Click(object sender, EventArgs e)
         {
             // Follows the same path as OK, with bCheckHostFlag set first.
             bCheckHostFlag = true;
             lbOK_Click(null, null);
         }

         private void frmLogin_Shown(object sender, EventArgs e)
         {

         }

        private void tsm_SetWebServiceFlag_Click(object sender, EventArgs e)
         {
             // Toggles the offline checkbox and saves it as NetStatus 1 or 0, which the next Load
             // reads back.
             chb_WebServiceFlag.Checked = !chb_WebServiceFlag.Checked;
             if (chb_WebServiceFlag.Checked)
             {
                 API.IniWriteValue("Local", "NetStatus", "1", API.sIniFile);
                 tsm_SetWebServiceFlag.Text = "默认为联网登录";
             }
             else
             {
                 API.IniWriteValue("Local", "NetStatus", "0", API.sIniFile);
                 tsm_SetWebServiceFlag.Text = "默认为断网登录";
             }
         }

        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsm_SysUpdate;

        /// <summary>
        /// 系统升级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsm_SysUpdate_Click(object sender, EventArgs e)
        {
            // Same launch as the automatic upgrade: the updater gets this executable's path, then
            // the application exits.
            if (File.Exists(Application.StartupPath + "\\AutoUpdate.exe"))
            {
                Process.Start(Application.StartupPath + "\\AutoUpdate.exe", Application.ExecutablePath);
                Application.Exit();
            }
            else
            {
                MessageBox.Show("找不到升级文件！");
            }
        }

        /// <summary>
        /// PDA基础编码表下载
        /// </summary>
        /// <param name="mDataType">1 更新，2 基础资料</param>
        /// <returns></returns>
        private bool A_GetPosBase_User(int mDataType)
        {
            // Downloads the clerk list and upserts every user into handlers in one transaction:
            // either all rows are written, or on any failure none are and the error goes to
            // SysClass.HandlerErr. After the commit, A_SetDataExchange is called with mDataType.
            // Returns true only after a full commit.
            bool result = false;
            String strSQL = "";
            SqlConnection conn = new SqlConnection(SysVar.sLocalCon);
            conn.Open();
            SqlTransaction sqlT = conn.BeginTransaction();

            List<SysUser> users = TRLYService.GetSysUserClerkPageList();
            try
            {
                // IF NOT EXISTS on haID chooses between insert and update, so repeated syncs do
                // not duplicate users.
                strSQL = "if not EXISTS(Select haID from handlers where haID = @haID)\r\n" +
             "                        begin \r\n" +
             "                            insert handlers(haID, hazdm, hamc, password, ha_grID, sysmode, usesystem, uses_name, FModifyTime, FRightCodeBar,storeName,storeId,deleted,isDel,attrs) \r\n" +
             "                            values(@haID, @hazdm, @hamc, @password, @ha_grID, @sysmode, @usesystem, @uses_name, @FModifyTime, @FRightCodeBar,@storeName,@storeId,@deleted,@isDel,@attrs)\r\n" +
             "                        End else begin\r\n" +
             "                            update handlers set hazdm=@hazdm, hamc=@hamc, password=@password,ha_grID=@ha_grID,\r\n" +
             "                            sysmode = @sysmode,usesystem = @usesystem,uses_name=@uses_name,FModifyTime =@FModifyTime,\r\n" +
             "                            FRightCodeBar =@FRightCodeBar,storeName=@storeName,storeId=@storeId,deleted=@deleted,isDel=@isDel ,attrs=@attrs where haID=@haID\r\n" +
             "                        end";


                foreach (SysUser user in users)
                {
                    SqlCommand cmd = new SqlCommand(strSQL, conn);//创建执行sql命令对象
                    cmd.Connection = conn;
                    cmd.Transaction = sqlT;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@haID", SqlDbType.Int).Value = user.userId;
                    // hazdm, the code that CheckClassState matches against ClassUser, is filled
                    // with the same userId as haID.
                    cmd.Parameters.Add("@hazdm", SqlDbType.Int).Value = user.userId;
                    cmd.Parameters.Add("@hamc", SqlDbType.VarChar).Value = user.nickName;
                    cmd.Parameters.Add("@password", SqlDbType.VarChar).Value = user.passWord;
                    // Group, mode, system and right-bar values are fixed constants for every
                    // synced user.
                    cmd.Parameters.Add("@ha_grID", SqlDbType.Int).Value = 1;
                    cmd.Parameters.Add("@sysmode", SqlDbType.Int).Value = 1;
                    cmd.Parameters.Add("@usesystem", SqlDbType.Int).Value = 0;
                    cmd.Parameters.Add("@uses_name", SqlDbType.VarChar).Value =user.userName;
                    // FModifyTime is stored as Unix seconds from GetCurrentSeconds.
                    cmd.Parameters.Add("@FModifyTime", SqlDbType.Int).Value = GetCurrentSeconds();
                    cmd.Parameters.Add("@FRightCodeBar", SqlDbType.Int).Value = 3;
                    // A null store name or attrs becomes an empty string; CheckUserPassword treats
                    // empty attrs as no rights data.
                    cmd.Parameters.Add("@storeName", SqlDbType.VarChar).Value =user.storeName==null?"":user.storeName;
                    cmd.Parameters.Add("@storeId", SqlDbType.Int).Value = user.storeId;
                    cmd.Parameters.Add("@deleted", SqlDbType.Int).Value = user.deleted;
                    cmd.Parameters.Add("@isDel", SqlDbType.Int).Value = user.isDel;
                    cmd.Parameters.Add("@attrs", SqlDbType.VarChar).Value =user.attrs == null ? "" : user.attrs;
                    cmd.ExecuteNonQuery();
                }
                sqlT.Commit();
                SysDownRmoData.A_SetDataExchange("handlers", "haID", "FModifyTime", mDataType);
                result = true;
            }
            catch (Exception ex)
            {
                sqlT.Rollback();
                SysClass.HandlerErr("表名[handlers] 错误信息:" + ex.Message);
            }
            finally
            {
                conn.Close();
                conn = null;
            }
            return result;
        }

        /// <summary>
        /// 获取当前系统时间的秒数
        /// </summary>
        /// <returns></returns>
        private static long GetCurrentSeconds()
        {
            // 获取时间戳
            double _oaDate = DateTime.UtcNow.ToOADate();
            // (OA date - 25569) days times 86400000 gives milliseconds, then /1000 gives seconds,
            // truncated by the cast: an OA date of 25570.5 gives 129600.
            long result = (long)((_oaDate - 25569) * 86400000 / 1000);
            // 25569 为1970-01-01对应的OLE自动化日期
            return result;
        }

        /// <summary>
        /// 获取外部订单
        /// </summary>
        public void DownLoadOrderList0618()
        {
            // Imports remote orders into local sales tables. First it adds missing shifts by
            // ClassBillNo; then, for every local shift, it takes the downloaded orders with that
            // classBillNo and writes each one's header, lines and payments. An order whose orderId
            // already exists as PBillNo is skipped, so a rerun adds only new orders.
            TRLYResp TRLY = TRLYService.DownLoadOrderList();
            List<CoreCmsOrder> posOrders = JsonConvert.DeserializeObject <List < CoreCmsOrder> > (TRLY.data.ToString());
            List<CoreCmsPosClass> posclass = JsonConvert.DeserializeObject<List<CoreCmsPosClass>>(TRLY.otherData.ToString());
            SysFunction sysF = new SysFunction();
            string mBillNo = sysF.GetBillNo("POSDH", "Pr_PosK", "PBillNo");
            string mPKInterID = sysF.GetMaxID("Pr_PosClass", "KInterID").ToString();
            string sSql = "";
            //创建班次记录
            foreach (CoreCmsPosClass item in posclass)
            {
                // A shift whose ClassBillNo already exists locally is left as it is. New shifts
                // get the next KInterID from GetMaxID and are stamped with this POS, user and
                // store, marked uploaded and closed.
                sSql = "select count(1) from  Pr_PosClass where ClassBillNo='" + item.classBillNo.Replace("'", "''") + "'";
                int  num = Convert.ToInt32(DataHelperLocal.GetValue(sSql));
                if (num > 0) continue;
                string kid = sysF.GetMaxID("Pr_PosClass", "KInterID").ToString();
                sSql = " INSERT INTO [dbo].[Pr_PosClass] ([KInterID], [ClassBillNo], [mClassItemID], [mClassName], [mPosID], [BeginTime], [EndTime], [ClassDate], [CLczyID], [FBoxBeginAmount], [FBoxEndAmount], [FVIPSpareAmount], [FHeaQ_InterID], [K_UpBz], [FInterfaceNo], [FStepsFlag01], [FStepsFlag02], [FStepsFlag03], [FStepsFlag04], [FStepsFlag05], [FStepsFlag06], [FStepsFlag07], [FStockID], [FOffWorkFlag], [FBillcode], [FCheckAmount], [FCheckNumber], [FStepsFlag08], [FOffWorkUpFlag], [FBillCount])\r\n " +
                         "VALUES (" + kid + ", '" + item.classBillNo.Replace("'", "''") + "', 0, '" + SysVar.iClientPosID.ToString() + "', 0, '" + item.starTime.ToString() + "', '" + item.endTime.ToString() + "', '" + Convert.ToDateTime(item.starTime).ToShortDateString() + "', "+SysVar.iUserID.ToString()+", 0.0000, 0.0000, 0.0000, NULL, '1', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, "+SysVar.userStoreId.ToString()+", '1', NULL, NULL, NULL, NULL, 0, "+item.billCount.ToString()+")";
                DataHelperLocal.ExecuteSQL(sSql);
            }
            //获取所有班次
            
            sSql = "select * from Pr_PosClass where KInterID>0";
            DataTable clss = DataHelperLocal.GetDataTable(sSql);
            foreach (DataRow cs in clss.Rows)
            {
                int kInterId = Convert.ToInt32(cs["KInterID"]);
                string classBillNo = Convert.ToString(cs["classBillNo"]);
                List<CoreCmsOrder> kctOrders = posOrders.Where(p => p.classBillNo == classBillNo).ToList();
                //保存班次下的订单
                foreach (CoreCmsOrder order in kctOrders)
                {

                    int fBatchID = sysF.GetMaxID("Pr_PosK", "FBatchID");
                    // Header amounts: the list total is the sum of mktprice × nums, the real
                    // amount is payedAmount, and the discount is their difference. Lines of 2 × 10
                    // and 1 × 5 with 22 paid give 25, 22 and 3.
                    decimal FAmount =order.items.Sum(p=>(p.mktprice * p.nums));
                    decimal PRealAmount = order.payedAmount;
                    decimal PDiscount = FAmount - PRealAmount;
                    int M_Id = sysF.GetMaxID("Pr_PosK", "KInterID");
                    sSql = "select * from Pr_PosK where PBillNo='" + order.orderId.Replace("'", "''") + "'";
                    DataTable dtPosK = DataHelperLocal.GetDataTable(sSql);
                    if (dtPosK != null && dtPosK.Rows.Count > 0)
                    {
                        continue;
                    }
                    sSql = "INSERT INTO [dbo].[Pr_PosK] \r\n " +
 "                ([KInterID],\r\n" +
 "                [PBillNo],\r\n" +
 "                [PAmount],\r\n" +
 "                [PRealAmount],\r\n" +
 "                [PDiscount],\r\n" +
 "                [PDisAmount], \r\n" +
 "                [PReduceAmount],\r\n" +
 "                [PPayAmount], \r\n" +
 "                [PChangeAmount], \r\n" +
 "                [PPOSDate],\r\n" +
 "                [PPOSTime], \r\n" +
 "                [PStID],\r\n" +
 "                [mczyID], \r\n" +
 "                [mywyID], \r\n" +
 "                [mposID],\r\n" +
 "                [mVIP_ID], \r\n" +
 "                [mClassID],\r\n" +
 "                [mClassInfoID],\r\n" +
 "                 [mPayTypeID],\r\n" +
 "                [POSreck_Year], \r\n" +
 "                [POSreck_Month], \r\n" +
 "                [POSreckon_bz],\r\n" +
 "                [DayReckon_bz],\r\n" +
 "                [VIP_Integral],\r\n" +
 "                [FHeaQ_InterID], \r\n" +
 "                [FSourceInterID], \r\n" +
 "                [K_UpBz],\r\n" +
 "                [FBatchID],\r\n" +
 "                [FIntegralFlag], \r\n" +
 "                [FUpBatchID],\r\n" +
 "                [FUpLoadFlag]) VALUES \r\n" +
 "                (" + M_Id.ToString() + ", '" + order.orderId.Replace("'", "''") + "', " + FAmount.ToString() + ", " + PRealAmount.ToString() + ", 1.0000, " + PDiscount.ToString() + ", .0000, " + PRealAmount.ToString() + ", .0000, '" + order.createTime.ToShortDateString() + "', '" + order.createTime.ToString() + "', " + SysVar.userStoreId.ToString() + ", " + SysVar.iUserID.ToString() + ", 0, "+SysVar.iClientPosID.ToString()+", 0, "+kInterId.ToString()+", 0, 0, "+order.createTime.Year.ToString()+", "+order.createTime.Month.ToString()+", '0', '0', .0000, 0, 0, '1', "+fBatchID.ToString()+", 0, NULL, NULL);";
                    DataHelperLocal.ExecuteSQL(sSql);
                    //订单明细
                    int mFEntryNo = 1;
                    foreach (CoreCmsOrderItem mx in order.items)
                    {
                        sSql = "select unitId,prlbID from ProductK where FitemId=" + mx.productId.ToString();
                        DataTable product = DataHelperLocal.GetDataTable(sSql);
                        // Each line's product must exist in ProductK, which supplies its unit and
                        // category.
                        int mFUnitID = Convert.ToInt32(product.Rows[0]["unitId"]);
                        List<decimal> presults = new List<decimal>();
                        presults.Add(Convert.ToDecimal(0.57));
                        presults.Add(Convert.ToDecimal(0.513));
                        presults.Add(Convert.ToDecimal(0.92));
                        // The stored discount is whichever of three fixed rates lies closest to
                        // price/mktprice, or to 1 when mktprice is 0. A price of 50 against 100
                        // gives 0.5, whose nearest rate is 0.513.
                        decimal discountRate = mx.mktprice == 0 ? 1 : mx.price/mx.mktprice;
                        decimal mFDiscount = presults.OrderBy(x => Math.Abs(x-discountRate)).First();
                        decimal mFAmount = mx.mktprice * mx.nums;
                        // The line discount is the list value minus the amount actually charged
                        // for the line.
                        decimal mFDisAmount = mx.mktprice * mx.nums - mx.amount;
                        int mLb_ID = Convert.ToInt32(product.Rows[0]["prlbID"]);
                        sSql = "INSERT INTO [dbo].[Pr_PosMx]( \r\n" +
                        "                            [MInterID],\r\n" +
                        "                            [mEntryNO], " +
                        "                            [mFItemID],\r\n" +
                        "                            [mF_Przdm],  " +
                        "                            [mFUnitID],\r\n" +
                        "                            [mFQty],\r\n" +
                        "                            [mFPrice],  " +
                        "                            [mFDiscount],  " +
                        "                            [mFDisAmount],  " +
                        "                            [mFActualPrice], \r\n" +
                        "                            [mFAmount], \r\n" +
                        "                            [mFActualAmount],\r\n" +
                        "                            [mFReduceAmount],\r\n" +
                        "                            [mFCostPrice], " +
                        "                            [mFDiscount2],\r\n " +
                        "                            [mFUnitXS],\r\n" +
                        "                            [mFUpload],  " +
                        "                            [mFDis_Count],  " +
                        "                            [Mx_UpBz], " +
                        "                            [mFPOSType],  " +
                        "                            [mFDataType],  " +
                        "                            [mlb_ID], " +
                        "                            [minpfj], " +
                        "                            [mFEmItemID], " +
                        "                            [mFPromType],  " +
                        "                            [FCompagesFlag],  " +
                        "                            [mFScEntryID]) VALUES\r\n " +
                        "                            (" + M_Id.ToString() + ", " + mFEntryNo.ToString() + ", " + mx.productId.ToString() + ", " + mx.goodsId.ToString() + ", " + mFUnitID.ToString() + ", " + mx.nums.ToString() + "," + mx.mktprice.ToString() + ", " + mFDiscount.ToString() + ", " + mFDisAmount.ToString() + ", " + mx.price.ToString() + ", " + mFAmount.ToString() + ", " + mx.amount.ToString() + ", " + mx.promotionAmount.ToString() + ", NULL, 1.0000, 0, NULL, NULL, '0', 1, 1, " + mLb_ID.ToString() + ", .0000, 0, 110, 0, NULL);";
                        // Entry numbers start at 1 for each order and rise by one per line.
                        mFEntryNo = mFEntryNo +1;
                        DataHelperLocal.ExecuteSQL(sSql);
                    }
                    //支付记录
                     

                    foreach (corecmsorderpay item in order.paymentList)
                    {
                        // Each payment is stored under the order's KInterID with its payAmount as
                        // both the paid and the counted amount.
                        sSql = "INSERT INTO [dbo].[Pr_PosPay] ([MInterID], [POS_PayID], [POS_PayJe], [POS_CardNo], [POS_Space], [FPayAmount], [FPayIndex], [POS_Refno], [POS_Trace], [POS_POSID], [POS_CardType], [FGiveBackAMT], [FGiveBackFlag], [FVIP_SpareJeID])\r\n " +
                              "VALUES (" + M_Id.ToString() + ", " + item.paymentId.ToString() + ", " + item.payAmount.ToString() + ", '', NULL, " + item.payAmount.ToString() + ", 2, NULL, NULL, NULL, NULL, .0000, '0', 0);";
                        DataHelperLocal.ExecuteSQL(sSql);
                    }
                }

            }

        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components, then lets the base form dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: every control except the hidden button sits on pnlLogin over a
        /// background image. The digit and action labels have no text and a transparent background,
        /// so they act as click areas over the image. lb0 to lb9 share LabelClicked, which relies
        /// on their names, and the panel's context menu holds the network, registration,
        /// remote-settings and upgrade items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.cms_Set = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsm_NetState = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_NetLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsm_Register = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_RmoSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_SetWebServiceFlag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsm_SysUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.chb_WebServiceFlag = new System.Windows.Forms.CheckBox();
            this.rtb_SQL = new System.Windows.Forms.RichTextBox();
            this.lbl_ShowReg = new System.Windows.Forms.Label();
            this.lbl_Register = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lb3 = new System.Windows.Forms.Label();
            this.lbClear = new System.Windows.Forms.Label();
            this.lb6 = new System.Windows.Forms.Label();
            this.lbBack = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lb0 = new System.Windows.Forms.Label();
            this.lb9 = new System.Windows.Forms.Label();
            this.lb5 = new System.Windows.Forms.Label();
            this.lb4 = new System.Windows.Forms.Label();
            this.lb7 = new System.Windows.Forms.Label();
            this.lbOK = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.lbCancel = new System.Windows.Forms.Label();
            this.lb8 = new System.Windows.Forms.Label();
            this.lb2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.pnlLogin.SuspendLayout();
            this.cms_Set.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackgroundImage = global::POS.Properties.Resources.Login;
            this.pnlLogin.ContextMenuStrip = this.cms_Set;
            this.pnlLogin.Controls.Add(this.chb_WebServiceFlag);
            this.pnlLogin.Controls.Add(this.rtb_SQL);
            this.pnlLogin.Controls.Add(this.lbl_ShowReg);
            this.pnlLogin.Controls.Add(this.lbl_Register);
            this.pnlLogin.Controls.Add(this.textBox1);
            this.pnlLogin.Controls.Add(this.lb3);
            this.pnlLogin.Controls.Add(this.lbClear);
            this.pnlLogin.Controls.Add(this.lb6);
            this.pnlLogin.Controls.Add(this.lbBack);
            this.pnlLogin.Controls.Add(this.textBox2);
            this.pnlLogin.Controls.Add(this.lb0);
            this.pnlLogin.Controls.Add(this.lb9);
            this.pnlLogin.Controls.Add(this.lb5);
            this.pnlLogin.Controls.Add(this.lb4);
            this.pnlLogin.Controls.Add(this.lb7);
            this.pnlLogin.Controls.Add(this.lbOK);
            this.pnlLogin.Controls.Add(this.lb1);
            this.pnlLogin.Controls.Add(this.lbCancel);
            this.pnlLogin.Controls.Add(this.lb8);
            this.pnlLogin.Controls.Add(this.lb2);
            this.pnlLogin.Location = new System.Drawing.Point(12, 12);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(748, 462);
            this.pnlLogin.TabIndex = 16;
            // 
            // cms_Set
            // 
            this.cms_Set.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.cms_Set.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm_NetState,
            this.tsm_NetLogin,
            this.toolStripMenuItem1,
            this.tsm_Register,
            this.tsm_RmoSet,
            this.tsm_SetWebServiceFlag,
            this.toolStripMenuItem2,
            this.tsm_SysUpdate});
            this.cms_Set.Name = "contextMenuStrip1";
            this.cms_Set.Size = new System.Drawing.Size(184, 160);
            this.cms_Set.Text = "-";
            // 
            // tsm_NetState
            // 
            this.tsm_NetState.Name = "tsm_NetState";
            this.tsm_NetState.Size = new System.Drawing.Size(183, 24);
            this.tsm_NetState.Text = "F8-断网登录";
            this.tsm_NetState.Click += new System.EventHandler(this.tsm_NetState_Click);
            // 
            // tsm_NetLogin
            // 
            this.tsm_NetLogin.Name = "tsm_NetLogin";
            this.tsm_NetLogin.Size = new System.Drawing.Size(183, 24);
            this.tsm_NetLogin.Text = "远程登陆";
            this.tsm_NetLogin.Click += new System.EventHandler(this.tsm_NetLogin_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 6);
            // 
            // tsm_Register
            // 
            this.tsm_Register.Name = "tsm_Register";
            this.tsm_Register.Size = new System.Drawing.Size(183, 24);
            this.tsm_Register.Text = "立即注册";
            this.tsm_Register.Click += new System.EventHandler(this.tsm_Register_Click);
            // 
            // tsm_RmoSet
            // 
            this.tsm_RmoSet.Name = "tsm_RmoSet";
            this.tsm_RmoSet.Size = new System.Drawing.Size(183, 24);
            this.tsm_RmoSet.Text = "连接远程服务器";
            this.tsm_RmoSet.Click += new System.EventHandler(this.tsm_RmoSet_Click);
            // 
            // tsm_SetWebServiceFlag
            // 
            this.tsm_SetWebServiceFlag.Name = "tsm_SetWebServiceFlag";
            this.tsm_SetWebServiceFlag.Size = new System.Drawing.Size(183, 24);
            this.tsm_SetWebServiceFlag.Text = "默认为断网登录";
            this.tsm_SetWebServiceFlag.Click += new System.EventHandler(this.tsm_SetWebServiceFlag_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(180, 6);
            // 
            // tsm_SysUpdate
            // 
            this.tsm_SysUpdate.Name = "tsm_SysUpdate";
            this.tsm_SysUpdate.Size = new System.Drawing.Size(183, 24);
            this.tsm_SysUpdate.Text = "系统升级";
            this.tsm_SysUpdate.Click += new System.EventHandler(this.tsm_SysUpdate_Click);
            // 
            // chb_WebServiceFlag
            // 
            this.chb_WebServiceFlag.AutoSize = true;
            this.chb_WebServiceFlag.BackColor = System.Drawing.Color.Transparent;
            this.chb_WebServiceFlag.ForeColor = System.Drawing.Color.Gray;
            this.chb_WebServiceFlag.Location = new System.Drawing.Point(34, 434);
            this.chb_WebServiceFlag.Name = "chb_WebServiceFlag";
            this.chb_WebServiceFlag.Size = new System.Drawing.Size(96, 16);
            this.chb_WebServiceFlag.TabIndex = 19;
            this.chb_WebServiceFlag.Text = "断网登录(F8)";
            this.chb_WebServiceFlag.UseVisualStyleBackColor = false;
            // 
            // rtb_SQL
            // 
            this.rtb_SQL.Location = new System.Drawing.Point(211, 32);
            this.rtb_SQL.Name = "rtb_SQL";
            this.rtb_SQL.Size = new System.Drawing.Size(90, 52);
            this.rtb_SQL.TabIndex = 18;
            this.rtb_SQL.Text = "";
            this.rtb_SQL.Visible = false;
            // 
            // lbl_ShowReg
            // 
            this.lbl_ShowReg.BackColor = System.Drawing.Color.Transparent;
            this.lbl_ShowReg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_ShowReg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_ShowReg.ForeColor = System.Drawing.Color.Red;
            this.lbl_ShowReg.Location = new System.Drawing.Point(3, 426);
            this.lbl_ShowReg.Name = "lbl_ShowReg";
            this.lbl_ShowReg.Size = new System.Drawing.Size(76, 32);
            this.lbl_ShowReg.TabIndex = 17;
            this.lbl_ShowReg.Click += new System.EventHandler(this.lbl_ShowReg_Click);
            // 
            // lbl_Register
            // 
            this.lbl_Register.AutoSize = true;
            this.lbl_Register.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Register.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_Register.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Register.ForeColor = System.Drawing.Color.Red;
            this.lbl_Register.Location = new System.Drawing.Point(612, 431);
            this.lbl_Register.Name = "lbl_Register";
            this.lbl_Register.Size = new System.Drawing.Size(75, 16);
            this.lbl_Register.TabIndex = 16;
            this.lbl_Register.Text = "立即注册";
            this.lbl_Register.Visible = false;
            this.lbl_Register.Click += new System.EventHandler(this.lbl_Register_Click);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(156, 126);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(208, 31);
            this.textBox1.TabIndex = 2;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // lb3
            // 
            this.lb3.BackColor = System.Drawing.Color.Transparent;
            this.lb3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb3.Location = new System.Drawing.Point(607, 235);
            this.lb3.Name = "lb3";
            this.lb3.Size = new System.Drawing.Size(81, 54);
            this.lb3.TabIndex = 8;
            this.lb3.Click += new System.EventHandler(this.LabelClicked);
            // 
            // lbClear
            // 
            this.lbClear.BackColor = System.Drawing.Color.Transparent;
            this.lbClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbClear.Location = new System.Drawing.Point(607, 306);
            this.lbClear.Name = "lbClear";
            this.lbClear.Size = new System.Drawing.Size(81, 55);
            this.lbClear.TabIndex = 15;
            this.lbClear.Click += new System.EventHandler(this.lbClear_Click);
            // 
            // lb6
            // 
            this.lb6.BackColor = System.Drawing.Color.Transparent;
            this.lb6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb6.Location = new System.Drawing.Point(607, 165);
            this.lb6.Name = "lb6";
            this.lb6.Size = new System.Drawing.Size(81, 55);
            this.lb6.TabIndex = 11;
            this.lb6.Click += new System.EventHandler(this.LabelClicked);
            // 
            // lbBack
            // 
            this.lbBack.BackColor = System.Drawing.Color.Transparent;
            this.lbBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbBack.Location = new System.Drawing.Point(405, 308);
            this.lbBack.Name = "lbBack";
            this.lbBack.Size = new System.Drawing.Size(86, 55);
            this.lbBack.TabIndex = 4;
            this.lbBack.Click += new System.EventHandler(this.lbBack_Click);
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox2.Location = new System.Drawing.Point(156, 185);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '*';
            this.textBox2.Size = new System.Drawing.Size(210, 31);
            this.textBox2.TabIndex = 3;
            this.textBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox2_KeyDown);
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            // 
            // lb0
            // 
            this.lb0.BackColor = System.Drawing.Color.Transparent;
            this.lb0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb0.Location = new System.Drawing.Point(508, 308);
            this.lb0.Name = "lb0";
            this.lb0.Size = new System.Drawing.Size(81, 55);
            this.lb0.TabIndex = 5;
            this.lb0.Click += new System.EventHandler(this.LabelClicked);
            // 
            // lb9
            // 
            this.lb9.BackColor = System.Drawing.Color.Transparent;
            this.lb9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb9.Location = new System.Drawing.Point(607, 91);
            this.lb9.Name = "lb9";
            this.lb9.Size = new System.Drawing.Size(81, 55);
            this.lb9.TabIndex = 14;
            this.lb9.Click += new System.EventHandler(this.LabelClicked);
            // 
            // lb5
            // 
            this.lb5.BackColor = System.Drawing.Color.Transparent;
            this.lb5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb5.Location = new System.Drawing.Point(508, 165);
            this.lb5.Name = "lb5";
            this.lb5.Size = new System.Drawing.Size(81, 55);
            this.lb5.TabIndex = 10;
            this.lb5.Click += new System.EventHandler(this.LabelClicked);
            // 
            // lb4
            // 
            this.lb4.BackColor = System.Drawing.Color.Transparent;
            this.lb4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb4.Location = new System.Drawing.Point(410, 165);
            this.lb4.Name = "lb4";
            this.lb4.Size = new System.Drawing.Size(81, 55);
            this.lb4.TabIndex = 9;
            this.lb4.Click += new System.EventHandler(this.LabelClicked);
            // 
            // lb7
            // 
            this.lb7.BackColor = System.Drawing.Color.Transparent;
            this.lb7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb7.Location = new System.Drawing.Point(408, 92);
            this.lb7.Name = "lb7";
            this.lb7.Size = new System.Drawing.Size(81, 55);
            this.lb7.TabIndex = 12;
            this.lb7.Click += new System.EventHandler(this.LabelClicked);
            // 
            // lbOK
            // 
            this.lbOK.BackColor = System.Drawing.Color.Transparent;
            this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOK.Location = new System.Drawing.Point(158, 312);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(90, 51);
            this.lbOK.TabIndex = 0;
            this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
            // 
            // lb1
            // 
            this.lb1.BackColor = System.Drawing.Color.Transparent;
            this.lb1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb1.Location = new System.Drawing.Point(409, 238);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(81, 54);
            this.lb1.TabIndex = 6;
            this.lb1.Click += new System.EventHandler(this.LabelClicked);
            // 
            // lbCancel
            // 
            this.lbCancel.BackColor = System.Drawing.Color.Transparent;
            this.lbCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCancel.Location = new System.Drawing.Point(275, 315);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new System.Drawing.Size(86, 46);
            this.lbCancel.TabIndex = 1;
            this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
            // 
            // lb8
            // 
            this.lb8.BackColor = System.Drawing.Color.Transparent;
            this.lb8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb8.Location = new System.Drawing.Point(508, 91);
            this.lb8.Name = "lb8";
            this.lb8.Size = new System.Drawing.Size(81, 55);
            this.lb8.TabIndex = 13;
            this.lb8.Click += new System.EventHandler(this.LabelClicked);
            // 
            // lb2
            // 
            this.lb2.BackColor = System.Drawing.Color.Transparent;
            this.lb2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb2.Location = new System.Drawing.Point(506, 236);
            this.lb2.Name = "lb2";
            this.lb2.Size = new System.Drawing.Size(81, 54);
            this.lb2.TabIndex = 7;
            this.lb2.Click += new System.EventHandler(this.LabelClicked);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(942, 25);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 17;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BackgroundImage = global::POS.Properties.Resources.LoginB;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(767, 479);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pnlLogin);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.Text = "商业集团连锁系统 C8.11.0.3";
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.Shown += new System.EventHandler(this.frmLogin_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLogin_KeyDown);
            this.pnlLogin.ResumeLayout(false);
            this.pnlLogin.PerformLayout();
            this.cms_Set.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
