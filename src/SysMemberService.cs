/*
 * Handles member (VIP) lookups, password checks and balance or points transactions for the POS,
 * using the local database through DataHelperLocal and a remote service through RmoWebService.
 * SysVar.mVIP_LinkType picks the lookup path: 1 limits local searches to the current stock, 2 to
 * the stocks of the current company, and 3, 4 or 5 ask the remote member-info call. Server replies
 * are passed to SysDownRmoData.A_SetPosBase_MemberPage and then read back from local tables, which
 * is how GetMemberInfo refreshes a member. Transaction methods send a one-row request DataSet to
 * the server, save the returned balances in local VIP_SpareJe and VIP_UserInfo, and report IDs
 * through SysVar fields such as iMemberAddAmountID. Most errors are shown in a message box and
 * turned into 0, false or null.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Threading.Tasks;
using Model;

namespace POS
{
    /// <summary>
    /// Has no fields of its own. Each method reads its user, stock, company, class and link
    /// settings from SysVar at call time, so results depend on how SysVar is set when the call is
    /// made.
    /// </summary>
    class SysMemberService
    {
        /// <summary>
        /// Doubles each single quote so the value can be placed inside a '...' literal in SQL built
        /// by concatenation. For example, O'Neil becomes O''Neil. A null value becomes an empty
        /// string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Looks a member up on the server by card number or telephone and returns the first row's
        /// VIP_InterID, or 0 if nothing is found or an error occurs. For link types 3, 4 and 5, or
        /// when GetFromServerFlag is true, the work goes to A_GetMemberInfo, which returns
        /// iMemberID unchanged when iMemberID is above 0.
        /// </summary>
        public int A_DownVipInfo(string sNumber, int iMemberID, bool GetFromServerFlag)
        {
            if (SysVar.mVIP_LinkType == 3 || SysVar.mVIP_LinkType == 4 || SysVar.mVIP_LinkType == 5 || GetFromServerFlag)
            {
                return A_GetMemberInfo(sNumber, iMemberID);
            }

            // Both placeholders are {0}, so one input string is matched against both CardNo and
            // Telephone.
            string sSql = @"Select a.*,b.FName AS FSourceName FROM dbo.VIP_UserInfo AS a LEFT OUTER JOIN
                dbo.VIP_SourceInfo AS b ON a.FSourceID = b.FItemID where (a.CardNo ='{0}' or  a.Telephone ='{0}')";
            sSql = string.Format(sSql, SqlText(sNumber));
            // This branch is reached only for link types other than 3, 4 and 5. Type 1 adds a
            // filter on the current stock, type 2 adds a filter on all stocks of the current
            // company, and any other value adds no filter.
            if (SysVar.mVIP_LinkType == 1)
            {
                sSql = sSql + " and (a.FStockID = " + SysVar.iStockID.ToString() + ")";
            }
            else if (SysVar.mVIP_LinkType == 2)
            {
                sSql = sSql + " and (a.FStockID in (Select stid from Storage where FCompID = " + SysVar.iCompID.ToString() + "))";
            }
            try
            {
                DataSet VIPServer = RmoWebService.GetPosDataSetBySql(sSql);
                if (VIPServer != null)
                {
                    DataTable VIPServerBack = VIPServer.Tables[0]; 
                    // The full reply is handed to A_SetPosBase_MemberPage before the ID is read.
                    // GetMemberInfo depends on this step, because it queries the local
                    // VIP_UserInfo again right after this method returns.
                    SysDownRmoData.A_SetPosBase_MemberPage(VIPServer, 10, false);
                    // When the server answers with no rows, the method still returns 0.
                    if (VIPServerBack.Rows.Count > 0)
                        return CommFunc.ConvertDBNullToInt32(VIPServerBack.Rows[0]["VIP_InterID"]);
                }
            }
            catch (Exception e)
            {
                // The same 0 is returned for an error and for "not found", so callers cannot tell
                // the two cases apart.
                MessageBox.Show("\r\n 错误信息:" + e.Message);
            }
            return 0;
        }

        /// <summary>
        /// The request is a Select with no FROM clause, so the local server returns exactly one row
        /// whose columns carry the user, stock, number, identity, link type and company. That
        /// DataSet is sent to RmoWebService.GetMemberInfo.
        /// </summary>
        public int A_GetMemberInfo(string sNumber, int iMemberID)
        {
            string sSql = "Select {0} as FUserID,{1} as FStockID,'{2}' as FNumber,'{3}' as FIdentify,{4} as FLinkType,{5} as FCompID";
            sSql = string.Format(sSql, SysVar.iUserID, SysVar.iStockID, SqlText(sNumber), SysVar.sFIdentify, SysVar.mVIP_LinkType, SysVar.iCompID);
            DataSet dsGetMemberInfo = DataHelperLocal.GetDataSet(sSql);
            try
            {
                DataSet VIPServer = RmoWebService.GetMemberInfo(dsGetMemberInfo);
                if (VIPServer != null)
                {
                    DataTable VIPServerBack = VIPServer.Tables[0];
                    SysDownRmoData.A_SetPosBase_MemberPage(VIPServer, 10, false);
                    // A caller-supplied ID takes priority over the reply. For example, iMemberID
                    // 1205 returns 1205 even if the reply has no rows. The reply is still saved
                    // locally first.
                    if (iMemberID > 0)
                        return iMemberID;
                    if (VIPServerBack.Rows.Count > 0)
                        return CommFunc.ConvertDBNullToInt32(VIPServerBack.Rows[0]["VIP_InterID"]);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("\r\n 错误信息:" + e.Message);
            }
            return 0;
        }
        // 设置 会员连线
        public DataTable A_SetMemberOnline(int mMemberID, ref long mMallMemberID)
        {
            string sSql = "Select {0} as FUserID,{1} as FStockID,{2} as FMemberID,'{3}' as FIdentify,{4} as FLinkType,{5} as FCompID";
            sSql = string.Format(sSql, SysVar.iUserID, SysVar.iStockID, mMemberID, SysVar.sFIdentify, SysVar.mVIP_LinkType, SysVar.iCompID);
            DataSet dsGetMemberInfo = DataHelperLocal.GetDataSet(sSql);
            try
            {
                DataSet VIPServer = RmoWebService.SetMemberOnline(dsGetMemberInfo);
                if (VIPServer != null)
                {
                    DataTable VIPServerBack = VIPServer.Tables[0];
                    DataTable VIPMessage = VIPServer.Tables[1];
                    string sMessage = CommFunc.ConvertDBNullToString(VIPMessage.Rows[0]["FMessage"]);
                    // Only a positive FStateID is written to mMallMemberID. With 0 or -1 the
                    // caller's value is left as it was.
                    if (CommFunc.ConvertDBNullToInt32(VIPMessage.Rows[0]["FStateID"]) > 0)
                    {
                        mMallMemberID = CommFunc.ConvertDBNullToInt32(VIPMessage.Rows[0]["FStateID"]);
                    }
                    // The server message is always shown, and it is shown before the local save,
                    // whatever the outcome.
                    MessageBox.Show(sMessage);
                    SysDownRmoData.A_SetPosBase_MemberPage(VIPServer, 10, false);
                    if (VIPServerBack.Rows.Count > 0)
                        return VIPServerBack;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("\r\n 错误信息:" + e.Message);
            }
            return null;
        }


        // 检查密码 卡密码

        public bool CheckMemberPassword(long sMemberID)
        {
            // Placeholder {0} is the member ID, and the other columns go along for the server's
            // use. With link type 5, the local row is sent to the server with the entered password
            // encrypted, and the server decides the result. With any other link type, the stored
            // password is read from the server and compared here. The method returns true when the
            // check passes, or when no prompt is needed.
            string sSql = "select VIP_InterID as FMemberID,Password as FPassword,FMallMemberID,{1} as FStockID,'{2}' as FIdentify,{3} as FLinkType from dbo.VIP_UserInfo where VIP_InterID={0}";
            sSql = string.Format(sSql, sMemberID, SysVar.iStockID, SysVar.sFIdentify, SysVar.mVIP_LinkType);
            if (SysVar.mVIP_LinkType == 5)
            {
                DataSet ds = DataHelperLocal.GetDataSet(sSql);
                // In the type 5 path a member missing from the local database fails at once, and
                // the server is not asked.
                if (ds == null || ds.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("储值会员卡不存在!");
                    return false;
                }
                frmInputKey frm = new frmInputKey();
                frm.lbFlag.Text = "请输入密码：";
                frm.txtSendKey.PasswordChar = '*';
                if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
                // Only the in-memory FPassword of the row read locally is replaced, so the plain
                // text never leaves the form. The server compares the encrypted value.
                ds.Tables[0].Rows[0]["FPassword"] = KSSecurity.Security.Encrypt(frm.txtSendKey.Text);
                DataTable vipValue = RmoWebService.CheckMemberPassword(ds);
                if (vipValue == null)
                {
                    MessageBox.Show("访问远程服务器出错！");
                    return false;
                }
                if (vipValue.Rows.Count == 0)
                {
                    MessageBox.Show("会员卡改密码失败!");
                    return false;
                }
                DataRow dr = vipValue.Rows[0];
                // A reply with VIP_InterID 0 means the server rejected the password, and FRemark
                // holds the text shown to the user.
                if (CommFunc.ConvertDBNullToInt32(dr["VIP_InterID"]) == 0)
                {
                    MessageBox.Show(CommFunc.ConvertDBNullToString(dr["FRemark"]));
                    return false;
                }
            }
            else
            {
                // In this path the same SQL runs on the server database through
                // GetPosDataTableBySql, not on the local one.
                DataTable dtMemberInfo = RmoWebService.GetPosDataTableBySql(sSql);
                if (dtMemberInfo == null || dtMemberInfo.Rows.Count == 0)
                {
                    MessageBox.Show("储值会员卡不存在!");
                    return false;
                }
                DataRow dr = dtMemberInfo.Rows[0];
                string sPWD = CommFunc.ConvertDBNullToString(dr["FPassword"]);
                // When the stored password is empty, or equals this one fixed stored value, no
                // prompt is shown and the method returns true.
                if (sPWD != "" && sPWD != "33M5BvC0wzRUDI+ERJEpJg==")
                {
                    frmInputKey frm = new frmInputKey();
                    frm.lbFlag.Text = "请输入密码：";
                    frm.txtSendKey.PasswordChar = '*';
                    if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                    string sIpData = KSSecurity.Security.Encrypt(frm.txtSendKey.Text);
                    // Both sides are encrypted text compared as strings. This only works if
                    // KSSecurity.Security.Encrypt gives the same output each time for the same
                    // input.
                    if (sPWD != sIpData)
                    {
                        MessageBox.Show("密码错误!");
                        return false;
                    }
                }
            }

            return true;
        }
          

        /// <summary>
        /// Finds a member locally by ID or card number, then falls back to telephone, then lets the
        /// user pick when more than one row matches. When online, and the member was not found,
        /// mLocaType is 1, or the member has a mall member ID, it refreshes the data from the
        /// server. Returns null if the user cancels the picker, or if a mall member is not
        /// confirmed by the server.
        /// </summary>
        public DataTable GetMemberInfo(string sNumber, long sMemberID, int mLocaType, bool bRmoFlag)
        {
            try
            {
                // Only cards with CardState 0 are found. The INNER JOIN means a member without a
                // matching VIP_Group row is never returned.
                string sBaseSql = @"SELECT VIP_Group.VG_salesmc,VIP_Group.VIPCardLx,VIP_Group.VG_mc,VIP_Group.FTimeID,
                  VIP_UserInfo.*,VIP_Group.VG_salesdj, ISNULL(t_FL_RebateConvert.FLowIntegral, 0) AS FLowIntegral,
                  ISNULL(t_FL_RebateConvert.FBe_Integral, 0) AS FBe_Integral,
                  ISNULL(t_FL_RebateConvert.FIntegral, 0) AS FIntegral,
                  ISNULL(t_FL_RebateConvert.FAmount, 0) AS FAmount,
                  ISNULL(t_FL_RebateConvert.FCheckFlag, 0) AS FCheckFlag,Employee.emmc,VIP_UserInfo.FMallMemberID
                  FROM VIP_UserInfo INNER JOIN 
                  VIP_Group ON VIP_UserInfo.VIP_VGID = VIP_Group.VGItemID LEFT OUTER JOIN 
                  t_FL_RebateConvert ON VIP_UserInfo.FVIP_Type = t_FL_RebateConvert.FVGItemID LEFT OUTER JOIN 
                  Employee ON VIP_UserInfo.FEmpID = Employee.EmID
                 where (VIP_UserInfo.CardState = 0)";
                string sSql = "";
                // With an ID, the link type filters are skipped. The ID filter is added to
                // sBaseSql itself, so the telephone fallback and every later query also keep it.
                if (sMemberID > 0)
                {
                    sBaseSql = sBaseSql + " and (VIP_UserInfo.VIP_InterID = " + sMemberID.ToString() + ")";
                    sSql = sBaseSql;
                }
                else
                {
                    if (SysVar.mVIP_LinkType == 1)
                    {
                        sBaseSql = sBaseSql + " and (VIP_UserInfo.FStockID = " + SysVar.iStockID.ToString() + ")";
                    }
                    else if (SysVar.mVIP_LinkType == 2)
                    {
                        sBaseSql = sBaseSql + " and (VIP_UserInfo.FStockID in (Select stid from Storage where FCompID = " + SysVar.iCompID.ToString() + "))";
                    }
                    sSql = sBaseSql + " and (VIP_UserInfo.CardNo = '" + SqlText(sNumber) + "')";
                }
                // Keeps the first query so it can be run again after the server refresh.
                string sServerSql = sSql;
                DataTable dt = DataHelperLocal.GetDataTable(sSql);
                // With iGetVipPhone 1 the telephone is a substring match, so "1234" matches any
                // number containing 1234. That can produce several rows, which the picker below
                // then handles.
                if (dt.Rows.Count == 0)
                {
                    // 卡号找不到时 ，试图用电话查找 
                    if (SysVar.iGetVipPhone == 1)
                    {
                        sSql = sBaseSql + " and (VIP_UserInfo.telephone like '%" + SqlText(sNumber) + "%')";
                    }
                    else
                    {
                        sSql = sBaseSql + " and (VIP_UserInfo.telephone = '" + SqlText(sNumber) + "')";
                    }
                    dt = DataHelperLocal.GetDataTable(sSql);
                }
                if (dt.Rows.Count > 1)
                {
                    // 出现多条记录时，弹出查看会员窗体
                    int MemberID = 0;
                    // The picker gets the typed number and returns the chosen member ID in
                    // txtResult. The form is disposed on both the OK and the cancel paths.
                    frmGetVipUser frmVip = new frmGetVipUser(sNumber);
                    if (frmVip.ShowDialog() == DialogResult.OK)
                    {
                        MemberID = CommFunc.ConvertDBNullToInt32(frmVip.txtResult.Text);
                        sSql = sBaseSql + " and (VIP_UserInfo.VIP_InterID = " + MemberID.ToString() + ")";
                        dt = DataHelperLocal.GetDataTable(sSql);
                        frmVip.Dispose();
                    }
                    else
                    {
                        frmVip.Dispose();
                        return null;
                    }
                }

                // These values are read only when exactly one row remains. sNumber is replaced
                // with that row's CardNo, so the server lookup uses the card number even when the
                // match came through the telephone.
                Int64 localMallMemberID = 0;
                if (dt.Rows.Count == 1)
                {
                    localMallMemberID = CommFunc.ConvertDBNullToInt64(dt.Rows[0]["FMallMemberID"]);
                    sNumber = CommFunc.ConvertDBNullToString(dt.Rows[0]["CardNo"]);
                }
                // Example: the member is found locally, mLocaType is 0 and FMallMemberID is 0, so
                // the server is not called and the local row is returned. Without SysVar.NetState
                // the local result is always returned.
                if ((dt.Rows.Count <= 0 || mLocaType == 1 || localMallMemberID > 0) && (SysVar.NetState))
                {
                    int MemberID = 0;
                    // For link types 3 and 5 in mode 1, a balance request is made first and its
                    // return value is ignored. MemberID then goes to A_DownVipInfo, and through
                    // A_GetMemberInfo comes back unchanged.
                    if ((SysVar.mVIP_LinkType == 3 || SysVar.mVIP_LinkType == 5) && mLocaType == 1 && dt.Rows.Count > 0)
                    {
                        MemberID = CommFunc.ConvertDBNullToInt32(dt.Rows[0]["VIP_InterID"]);
                        RmoWebService.GetMemberBalance(MemberID);
                    }
                    // Passing true always sends the lookup to A_GetMemberInfo, whatever the link
                    // type.
                    int ServerMemID = A_DownVipInfo(sNumber, MemberID, true);
                    // A member with a mall ID whose server lookup returns 0 is rejected with null.
                    // Otherwise, a server ID such as 87 replaces the saved query with a lookup by
                    // VIP_InterID 87, and the row saved by A_DownVipInfo is read. If that returns
                    // nothing, the last query run is used instead.
                    if (ServerMemID > 0 || localMallMemberID == 0)
                    {
                        if (ServerMemID > 0)
                            sServerSql = sBaseSql + " and (VIP_UserInfo.VIP_InterID = " + ServerMemID.ToString() + ")";
                        dt = DataHelperLocal.GetDataTable(sServerSql);
                        if (!(dt.Rows.Count > 0))
                            dt = DataHelperLocal.GetDataTable(sSql);
                    }
                    else
                    {
                        return null;
                    }
                }

                return dt;

            }
            catch (Exception e)
            {
                // Shows the error, then queries VIP_InterID 0 so callers receive a table with the
                // VIP_UserInfo columns instead of null.
                MessageBox.Show(e.Message);
                string sSql = "SELECT * FROM VIP_UserInfo where VIP_InterID = 0";
                DataTable dt = DataHelperLocal.GetDataTable(sSql);
                return dt;
            }
        }

        // 保存会员交易流水
        public int SetMemberConsume(DataSet ds)
        {
            // Sends a consumption request to the server. The reply row carries FBeginBalance,
            // mSpareJe, mSpareFs, FQty and KInterID, and a KInterID of -1 means refused, with
            // FMessage giving the reason. On success the returned balances are written to the
            // local VIP_SpareJe and VIP_UserInfo through SaveVIP_SpareJe. The local record ID is
            // returned and also stored in SysVar.iMemberAddAmountID, and 0 is returned on any
            // failure.
            int KInterID = 0;
            // Cleared before the call, so a failed call does not leave the previous transaction's
            // server ID in place for callers.
            SysVar.mVIP_SpareJeID = 0;
            try
            {
                DataSet dsvResult = RmoWebService.SetMemberConsume(ds);
                // A null reply returns 0 without showing any message.
                if (dsvResult == null)
                    return KInterID;
                DataTable dtVip = dsvResult.Tables[0];
                if (dtVip.Rows.Count == 0)
                {
                    MessageBox.Show("操作失败，无法获取远程返回值!");
                    return 0;
                }
                DataRow drvVip = dtVip.Rows[0];
                decimal mBeginBalance = CommFunc.ConvertDBNullToDecimal(drvVip["FBeginBalance"]);
                decimal mSpareJe = CommFunc.ConvertDBNullToDecimal(drvVip["mSpareJe"]);
                decimal mSpareFs = CommFunc.ConvertDBNullToDecimal(drvVip["mSpareFs"]);
                decimal mFQty = CommFunc.ConvertDBNullToDecimal(drvVip["FQty"]);
                int ResultID = CommFunc.ConvertDBNullToInt32(drvVip["KInterID"]);
                if (ResultID == -1)
                {
                    string sRemark = CommFunc.ConvertDBNullToString(drvVip["FMessage"]);
                    MessageBox.Show(sRemark);
                    return 0;
                }
                // Cleared first, so a reply without FPay_No leaves the reference empty instead of
                // holding the previous sale's value.
                SysVar.mPOS_Refno = "";
                if (dtVip.Columns.Contains("FPay_No"))
                {
                    SysVar.mPOS_Refno = CommFunc.ConvertDBNullToString(drvVip["FPay_No"]);
                }
                if (dtVip.Columns.Contains("KInterID"))
                {
                    SysVar.mVIP_SpareJeID = CommFunc.ConvertDBNullToInt32(drvVip["KInterID"]);
                }
                // The local record takes its fields from the first row of the request table, and
                // its new totals from the server's reply.
                SysVar.iMemberAddAmountID = SaveVIP_SpareJe(ds.Tables[0], mBeginBalance, mSpareJe, mSpareFs, mFQty);
                KInterID = SysVar.iMemberAddAmountID;
                return KInterID;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }

        // 保存消费记录
        public int SaveVIP_SpareJe(DataTable dt, decimal dmBeginBalance, decimal dSpareJe, decimal dSpareFs, decimal dFQty)
        {
            // Only the first row of dt is used. A single batch assigns the next KInterID and
            // inserts the VIP_SpareJe record with mTotalAmount set to the begin balance. The same
            // batch sets the member's balance, points, stock quantity and encrypted balance text,
            // adds the real amount to the Pr_PosClass total when FDataType is 1 or 3, and selects
            // the new KInterID. Returns that ID, or 0 after showing any error.
            int KInterID = 0;
            try
            {
                // The ID is the table maximum plus one. Example: with a highest KInterID of 41 the
                // new record gets 42, and with an empty table it gets 1. Deposits built by
                // SetMemberSpareJe use FDataType 1 and so change Pr_PosClass, while the points log
                // from SetMemberIntRef uses 0 and does not.
                string sSql = "Declare @KInterID int Select @KInterID = isnull(max(KInterID),0) + 1 From VIP_SpareJe " +
                                    "INSERT INTO VIP_SpareJe(mVIPID,mClassID,mHandlersID, mVIPSpareJe,mActualAmount,mTotalAmount, mDate,mDatatype,mspace,KInterID,FBillNo,FBillAmount,FPayTypeID,FStockID,FPosClassID,FQty,FRealQty,FGoodsID,FStockQty)" +
                                    "Values(@mMemberID,@mClassID,@mUserID, @mFAmount,@mFRealAmount,@mBeginBalance,Getdate()," +
                                    "@mFDataType,'',@KInterID,@mFBillNo,0,@mFPaymentID,@mStockID,@mClassID,@mFQty,@mFRealQty,@mFGoodsID,@mFStockQty) Update VIP_UserInfo Set mSpareJe = @mSpareJe,mSpareFs = @mSpareFs,FStockQty = @mFStockQty,FAmountStr = @mFAmountStr where VIP_InterID = @mMemberID " +
                                    "UPDATE Pr_PosClass SET FVIPSpareAmount = FVIPSpareAmount + @mFRealAmount where KInterID = @mClassID and (@mFDataType = 1 or @mFDataType = 3) Select KInterID From VIP_SpareJe where KInterID = @KInterID";

                SqlParameterList lstCmdParameters = new SqlParameterList();
                lstCmdParameters.Add("@mUserID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dt.Rows[0]["FUserID"]));
                lstCmdParameters.Add("@mClassID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dt.Rows[0]["FClassID"]));
                lstCmdParameters.Add("@mStockID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dt.Rows[0]["FStockID"]));
                lstCmdParameters.Add("@mMemberID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dt.Rows[0]["FMemberID"]));
                lstCmdParameters.Add("@mFAmount", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["FAmount"]));
                lstCmdParameters.Add("@mFRealAmount", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["FRealAmount"]));
                // FAmountStr holds the encrypted text of the new balance, not of the transaction
                // amount. For example, dSpareJe 150.5 is stored as Encrypt("150.5").
                lstCmdParameters.Add("@mFAmountStr", SqlDbType.VarChar, KSSecurity.Security.Encrypt(dSpareJe.ToString()));
                lstCmdParameters.Add("@mFQty", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["FQty"]));
                lstCmdParameters.Add("@mFRealQty", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["FRealQty"]));
                lstCmdParameters.Add("@mFBillAmount", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["FBillAmount"]));
                lstCmdParameters.Add("@mFPaymentID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dt.Rows[0]["FPaymentID"]));
                lstCmdParameters.Add("@mFGoodsID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dt.Rows[0]["FGoodsID"]));
                lstCmdParameters.Add("@mFDataType", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dt.Rows[0]["FDataType"]));
                lstCmdParameters.Add("@mFBillNo", SqlDbType.VarChar, CommFunc.ConvertDBNullToString(dt.Rows[0]["FBillNo"]));
                lstCmdParameters.Add("@mBeginBalance", SqlDbType.Decimal, dmBeginBalance);
                lstCmdParameters.Add("@mSpareJe", SqlDbType.Decimal, dSpareJe);
                lstCmdParameters.Add("@mSpareFs", SqlDbType.Decimal, dSpareFs);
                lstCmdParameters.Add("@mFStockQty", SqlDbType.Decimal, dFQty);
                DataTable dtid = DataHelperLocal.GetDataTable(sSql, lstCmdParameters.Get_List());
                if (dtid.Rows.Count > 0)
                    KInterID = CommFunc.ConvertDBNullToInt32(dtid.Rows[0]["KInterID"]);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return KInterID;
        }

        // 保存消费记录
        public int SaveVIP_SpareJe(DataTable dt)
        {
            // Inserts one VIP_SpareJe record for each row of dt, unless a record with the same
            // bill number, user, class and stock already exists. It does not change member
            // balances or class totals, writes 0 to mTotalAmount and FStockQty, and takes the date
            // from the row's mDate. Returns the KInterID found or created for the last row
            // processed, or 0 when dt is empty.
            int KInterID = 0;
            SysFunction sysFun = new SysFunction();
            int maxID = 0;
            try
            {
                // The existence check means running the same rows again inserts nothing and just
                // returns the existing ID. If several records match, only the first selected row
                // is read.
                string sSql = @"if not exists(Select * from VIP_SpareJe where FBillNo = @mFBillNo and mHandlersID = @mUserID and mClassID = @mClassID and FStockID = @mStockID)
                            begin INSERT INTO VIP_SpareJe(mVIPID,mClassID,mHandlersID, mVIPSpareJe,mActualAmount,mTotalAmount, mDate,mDatatype,mspace,KInterID,FBillNo,FBillAmount,FPayTypeID,FStockID,FPosClassID,FQty,FRealQty,FGoodsID,FStockQty)" +
                                    "Values(@mMemberID,@mClassID,@mUserID, @mFAmount,@mFRealAmount,0,@mFDate,@mFDataType,'',@KInterID,@mFBillNo,0,@mFPaymentID,@mStockID,@mClassID,@mFQty,@mFRealQty,@mFGoodsID,0) End Select KInterID from VIP_SpareJe where FBillNo = @mFBillNo and mHandlersID = @mUserID and mClassID = @mClassID and FStockID = @mStockID";

                foreach (DataRow dr in dt.Rows)
                {
                    // The next ID is requested again for each row, so each insert sees the value
                    // as it stands after the previous row's insert.
                    maxID = sysFun.GetMaxID("VIP_SpareJe", "KInterID");
                    SqlParameterList lstCmdParameters = new SqlParameterList();
                    lstCmdParameters.Add("@KInterID", SqlDbType.Int, maxID);
                    lstCmdParameters.Add("@mUserID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dr["FUserID"]));
                    lstCmdParameters.Add("@mClassID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dr["FClassID"]));
                    lstCmdParameters.Add("@mStockID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dr["FStockID"]));
                    lstCmdParameters.Add("@mMemberID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dr["FMemberID"]));
                    lstCmdParameters.Add("@mFAmount", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(dr["FAmount"]));
                    lstCmdParameters.Add("@mFRealAmount", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(dr["FRealAmount"]));
                    lstCmdParameters.Add("@mFQty", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(dr["FQty"]));
                    lstCmdParameters.Add("@mFRealQty", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(dr["FRealQty"]));
                    lstCmdParameters.Add("@mFBillAmount", SqlDbType.Decimal, CommFunc.ConvertDBNullToDecimal(dr["FBillAmount"]));
                    lstCmdParameters.Add("@mFPaymentID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dr["FPaymentID"]));
                    lstCmdParameters.Add("@mFGoodsID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dr["FGoodsID"]));
                    lstCmdParameters.Add("@mFDataType", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dr["FDataType"]));
                    lstCmdParameters.Add("@mFBillNo", SqlDbType.VarChar, CommFunc.ConvertDBNullToString(dr["FBillNo"]));
                    lstCmdParameters.Add("@mFDate", SqlDbType.VarChar, CommFunc.ConvertDBNullToString(dr["mDate"]));
                    DataTable dtid = DataHelperLocal.GetDataTable(sSql, lstCmdParameters.Get_List());
                    if (dtid.Rows.Count > 0)
                        KInterID = CommFunc.ConvertDBNullToInt32(dtid.Rows[0]["KInterID"]);
                }
                
            }
            catch (Exception e)
            {
                // An exception stops the loop. Rows inserted before it stay in the table, and the
                // ID from the last row that succeeded is returned.
                MessageBox.Show(e.Message);
            }
            return KInterID;
        }

        // 设置 会员充值
        public int SetMemberDeposit(DataSet ds)
        {
            // Follows the SetMemberConsume flow for deposits, and SetMemberIntRef uses it for
            // points as well. When the server reply is null or has no rows,
            // Member.CheckRechargeStatus is asked for the outcome instead. A KInterID of -1
            // returns 0 without a message. Unlike SetMemberConsume, it does not set mVIP_SpareJeID
            // or mPOS_Refno.
            int KInterID = 0;
            try
            {
                DataSet dsvResult = RmoWebService.SetMemberDeposit(ds);
                var isSuccess = dsvResult != null && dsvResult.Tables[0].Rows.Count > 0;
                if (!isSuccess)
                {
                    Member memberBll = new Member();
                    // WaitAll blocks the calling thread until the check finishes, so the call is
                    // effectively synchronous. An exception inside the task comes out of WaitAll
                    // and is caught below, which returns 0.
                    Task task = Task.Factory.StartNew(() => memberBll.CheckRechargeStatus(ds));
                    Task.WaitAll(task);
                    dsvResult = memberBll.ResultDs;
                }
                // A null ResultDs returns 0 silently. A non-null result with no rows shows the
                // failure message instead.
                if (dsvResult == null)
                    return KInterID;
                DataTable dtVip = dsvResult.Tables[0];
                if (dtVip.Rows.Count == 0)
                {
                    MessageBox.Show("操作失败，无法获取远程返回值!");
                    return 0;
                }
                DataRow drvVip = dtVip.Rows[0];
                decimal mBeginBalance = CommFunc.ConvertDBNullToDecimal(drvVip["FBeginBalance"]);
                decimal mSpareJe = CommFunc.ConvertDBNullToDecimal(drvVip["mSpareJe"]);
                decimal mSpareFs = CommFunc.ConvertDBNullToDecimal(drvVip["mSpareFs"]);
                decimal mFQty = CommFunc.ConvertDBNullToDecimal(drvVip["FQty"]);
                int ResultID = CommFunc.ConvertDBNullToInt32(drvVip["KInterID"]);
                if (ResultID == -1)
                {
                    return 0;
                }
                SysVar.iMemberAddAmountID = SaveVIP_SpareJe(ds.Tables[0], mBeginBalance, mSpareJe, mSpareFs, mFQty);
                KInterID = SysVar.iMemberAddAmountID;
                return KInterID;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }

        // 设置会员积分
        public bool SetMemberIntAmt(DataSet ds)
        {
            // Sends a points change to the server. The reply's FResultID is both the status and
            // the member ID: a negative value means refused, with FMessage shown, and any other
            // value is used as the VIP_InterID whose local points are updated. Returns true only
            // after that local update.
            try
            {
                DataSet dsvResult = RmoWebService.SetMemberIntAmt(ds);
                if (dsvResult == null)
                    return false;
                DataTable dtVip = dsvResult.Tables[0];
                if (dtVip.Rows.Count == 0)
                {
                    MessageBox.Show("操作失败，无法获取远程返回值!");
                    return false;
                }
                DataRow drvVip = dtVip.Rows[0];
                decimal mBeginBalance = CommFunc.ConvertDBNullToDecimal(drvVip["mSpareJe"]);
                decimal mSpareFs = CommFunc.ConvertDBNullToDecimal(drvVip["mSpareFs"]);
                decimal mFQty = CommFunc.ConvertDBNullToDecimal(drvVip["FQty"]);
                int ResultID = CommFunc.ConvertDBNullToInt32(drvVip["FResultID"]);
                if (ResultID < 0)
                {
                    string sRemark = CommFunc.ConvertDBNullToString(drvVip["FMessage"]);
                    MessageBox.Show(sRemark);
                    return false;
                }

                // 将会员积分更新到本地
                 string usql = string.Format("Update VIP_UserInfo set mSpareFs = {0} where VIP_InterID = {1}", mSpareFs, ResultID);
                // Only values below 0 are rejected, so an FResultID of 0 passes the check and the
                // update targets VIP_InterID 0. The points value is written into the SQL text
                // through decimal formatting.
                DataHelperLocal.ExecuteSQL(usql);

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// func: 会员充值保存本地加余额流水接口
        /// 1、插入充值操作流水
        /// 2、更新会员账户余额及积分
        /// 3、更新pr_posclass充值总金额
        /// </summary>
        /// <param name="iVipID"></param>
        /// <param name="sPayID"></param>
        /// <param name="dTotalAmount"></param>
        /// <param name="txtActualAmount"></param>
        /// <param name="dOldAmount"></param>
        /// <param name="sBillNumber"></param>
        /// <returns>判断充值是否成功1||0</returns>
        // 设置会员充值，增加余额
        public int SetMemberSpareJe(int iVipID, int sPayID, decimal dTotalAmount, decimal txtActualAmount, decimal dOldAmount, string sBillNumber)
        {
            // Builds the deposit request row locally and passes it to SetMemberDeposit. The new
            // balance is the old balance plus the total amount. Example: dOldAmount 100,
            // dTotalAmount 50 and txtActualAmount 45 give FAmount 50, FRealAmount 45 and
            // FAmountStr Encrypt("150"). Quantities and FGoodsID are 0 and FDataType is 1. The
            // return value is the local VIP_SpareJe KInterID, for example 42, not a flag.
            int KInterID = 0;
            try
            {
                decimal dSpareJe = dOldAmount + dTotalAmount;
                string sSql = "Select {0} as FUserID,{1} as FClassID,{2} as FStockID,{3} as FMemberID,{4} as FAmount,{5} as FRealAmount,'{6}' as FAmountStr,{7} as FQty,{8} as FRealQty,{9} as FBillAmount,{10} as FPaymentID,{11} as FGoodsID,{12} as FDataType,'{13}' as FBillNo,{14} as FLinkType,'{15}' as FIdentify,{16} as FPosClassID,0 as FIntegral";
                sSql = string.Format(sSql, SysVar.iUserID, SysVar.iClassID, SysVar.iStockID, iVipID, dTotalAmount, txtActualAmount, KSSecurity.Security.Encrypt(dSpareJe.ToString()), 0, 0, 0, CommFunc.ConvertDBNullToInt32(sPayID), 0, 1, SqlText(sBillNumber), SysVar.mVIP_LinkType, SysVar.sFIdentify, SysFunction.GetHeaQClassID(SysVar.iClassID));
                DataSet ds = DataHelperLocal.GetDataSet(sSql);
                if (SetMemberDeposit(ds) == 0)
                {
                    MessageBox.Show("会员充值失败，可能是远程服务器无法连接!");
                    return 0;
                }
                // Reads the ID that SetMemberDeposit stored in SysVar, which is the same value
                // that call returned.
                KInterID = SysVar.iMemberAddAmountID;
                return KInterID;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// func: 设置会员积分
        /// 1、判断参数是否满足条件
        /// 2、sql查询日正数log数据
        /// 3、调用设置会员接口
        /// </summary>
        /// <param name="sKInterID">pr_posk主表id</param>
        /// <returns>修改成功</returns>
        // 累计日正数log记录
        public int SetMemberIntRef(int sKInterID)
        {
            // Runs only when online, when SysVar.iFIntegralFlag is 1, and for link types 3, 4 or
            // 5. Builds a request from the Pr_PosK sale whose KInterID is sKInterID, with
            // VIP_Integral negated into FAmount, FRealAmount and FIntegral; for example, 30 points
            // becomes -30. The request is sent through SetMemberDeposit, and the method returns 1
            // if that gives a positive ID, otherwise 0.
            int iReturn = 0;
            if (SysVar.NetState && SysVar.iFIntegralFlag == 1 && (SysVar.mVIP_LinkType == 3 || SysVar.mVIP_LinkType == 4 || SysVar.mVIP_LinkType == 5))
            {
                // 生成累计日正数数据记录
                string sSql = "Select {0} as FUserID,{1} as FClassID,{2} as FStockID,mVIP_ID as FMemberID,-VIP_Integral as FAmount,-VIP_Integral as FRealAmount,'' as FAmountStr,0 as FQty,0 as FRealQty,PRealAmount as FBillAmount,0 as FPaymentID,0 as FGoodsID,0 as FDataType,PBillNo as FBillNo,{4} as FLinkType,'{5}' as FIdentify,{6} as FPosClassID,-VIP_Integral as FIntegral From Pr_PosK where KInterID = {3}";
                sSql = string.Format(sSql, SysVar.iUserID, SysVar.iClassID, SysVar.iStockID, sKInterID, SysVar.mVIP_LinkType, SysVar.sFIdentify, SysFunction.GetHeaQClassID(SysVar.iClassID));

                DataSet ds = DataHelperLocal.GetDataSet(sSql);
                // When no Pr_PosK row matches, the server is not called and the method returns 0.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    SysMemberService sysVip = new SysMemberService();
                    if (sysVip.SetMemberDeposit(ds) > 0)
                        iReturn = 1;
                }
            }
            return iReturn;
        }

        /// <summary>
        /// Asks the server procedure for unchecked consumption records for this user, stock, link
        /// type and client POS. It rebuilds the local VIP_SpareJeUn from them, marks those found in
        /// local sales, and sends the result back. It returns nothing and swallows every exception,
        /// so callers never learn whether it ran.
        /// </summary>
        public void A_SetMemberConsumeUn()
        {
            string sSql = "Exec pr_POS_GetMemberConsumeUn {0},{1},{2},{3}";
            sSql = string.Format(sSql, SysVar.iUserID, SysVar.iStockID, SysVar.mVIP_LinkType, SysVar.iClientPosID);
            try
            {
                DataTable dt_unchek = RmoWebService.GetPosDataTableBySql(sSql);
                if (dt_unchek == null || dt_unchek.Rows.Count == 0)
                    return;
                DataSet dsUn = A_GetMemberConsumeUn(dt_unchek);
                if (dsUn == null)
                    return;
                DataTable dtUn = dsUn.Tables[0];
                if (dtUn.Rows.Count == 0)
                    return;
                RmoWebService.SetMemberConsumeUn(dsUn);
            }
            catch (Exception) { }
        }
            
        /// <summary>
        /// Rebuilds the local VIP_SpareJeUn from the server rows that belong to the current stock
        /// and user. It then sets FCheckFlag to 1 on rows whose KInterID is referenced by a
        /// Pr_PosPay payment of an existing Pr_PosK sale, and returns every row with FIdentify and
        /// FLinkType added. Returns null when saving throws a SqlException.
        /// </summary>
        public DataSet A_GetMemberConsumeUn(DataTable dt_unchek)
        {
            // Clearing first means the table holds only this round's rows.
            string sSql = "DELETE FROM VIP_SpareJeUn";
            DataHelperLocal.ExecuteSQL(sSql);

            SqlConnection mycon = null;
            sSql = "Select * From VIP_SpareJeUn";
            // The adapter uses the same Select so that SqlCommandBuilder can generate the INSERT
            // used by Update. After the DELETE both loads return no rows, which leaves dt as an
            // empty table with the right columns.
            DataTable dt = DataHelperLocal.GetDataTable(sSql);
            mycon = new SqlConnection(SysVar.sLocalCon);
            SqlDataAdapter myda = new SqlDataAdapter();
            myda.SelectCommand = new SqlCommand(sSql, mycon);
            SqlCommandBuilder commandBuilder = new SqlCommandBuilder(myda);
            // Open and Fill come before the try, so their exceptions go to the caller, where
            // A_SetMemberConsumeUn ignores them.
            mycon.Open();
            myda.Fill(dt);
            try
            {
                foreach (DataRow dr in dt_unchek.Rows)
                {
                    // Rows from the server are copied only when both stock and user match the
                    // current SysVar values.
                    if (CommFunc.ConvertDBNullToInt32(dr["FStockID"]) == SysVar.iStockID && CommFunc.ConvertDBNullToInt32(dr["FUserID"]) == SysVar.iUserID)
                    {
                        DataRow drNew = dt.NewRow();
                        drNew["KInterID"] = dr["KInterID"];
                        drNew["FPay_No"] = dr["FPay_No"];
                        drNew["FCheckFlag"] = dr["FCheckFlag"];
                        drNew["FPosItemID"] = dr["FPosItemID"];
                        drNew["FStockID"] = dr["FStockID"];
                        drNew["FUserID"] = dr["FUserID"];
                        dt.Rows.Add(drNew);
                    }
                }
                // Update runs one INSERT for each added row, and AcceptChanges then marks the rows
                // as unchanged in memory.
                myda.Update(dt);
                dt.AcceptChanges();
            }
            catch (SqlException)
            {
                return null;
            }
            finally
            {
                mycon.Close();
            }
            // The UPDATE and the SELECT run in one batch, and the caller reads Tables[0] as the
            // selected rows. Example: a record with KInterID 42, paid through a Pr_PosPay row
            // whose MInterID points to an existing Pr_PosK, gets FCheckFlag 1, while other rows
            // keep the flag sent by the server.
            sSql = "Update VIP_SpareJeUn Set FCheckFlag = 1\r\n                        FROM dbo.VIP_SpareJeUn INNER JOIN\r\n                        dbo.Pr_PosPay ON dbo.VIP_SpareJeUn.KInterID = dbo.Pr_PosPay.FVIP_SpareJeID INNER JOIN\r\n                        dbo.Pr_PosK ON dbo.Pr_PosPay.MInterID = dbo.Pr_PosK.KInterID\r\n                        Select *,'{0}' as FIdentify,{1} as FLinkType From VIP_SpareJeUn";
            sSql = string.Format(sSql, SysVar.sFIdentify, SysVar.mVIP_LinkType);
            DataSet dsUn = DataHelperLocal.GetDataSet(sSql);
            return dsUn;
        }
    }
}
