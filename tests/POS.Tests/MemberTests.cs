using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using POS;
using Xunit;

using static POS.Tests.SaleWindow;

namespace POS.Tests
{
    /// <summary>
    /// Members (issue 12): looking members up locally and at head office, registering one, the member
    /// price, member gifts and the birthday list, through the dialogs' callers as the till opens them.
    /// </summary>
    [Collection("Database")]
    public class MemberTests : IClassFixture<HeadOfficeFixture>
    {
        public MemberTests(DatabaseFixture db, HeadOfficeFixture hq)
        {
            API.sIniFile = db.IniFile;
            DataHelperLocal.CheckLocalConn();
            hq.PointTill();
            SysVar.userStoreId = 1;
            SysVar.iStockID = 1;
            SysVar.member = null;
        }

        /// <summary>Types text into the box and presses key on it.</summary>
        private static void Type(Control form, string box, string text, Keys key)
        {
            TextBox txt = Find<TextBox>(form, box);
            txt.Text = text;
            SaleWindow.Raise(txt, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>On frmSelMember: the phone typed in, F7 to look it up.</summary>
        private static void LookUp(frmSelMember f, string phone)
        {
            Find<TextBox>(f, "txtSendKey").Text = phone;
            SaleWindow.Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F7));
        }

        private static decimal Price(SaleWindow win)
        {
            return Convert.ToDecimal(win.Lines.Rows[0]["mFActualPrice"]);
        }

        // J18: F7 opens frmSelMember; a card number is not a phone, an unknown phone is not a member at
        // head office; the seed member's grade gets the member price; F7 then F4 clears the member.
        [Fact]
        public void MemberIsAttachedWithF7ThenCleared()
        {
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    win.Scan("1001");
                    win.Answer<frmSelMember>(f =>
                    {
                        LookUp(f, "88000001");
                        LookUp(f, "13900009999");
                        LookUp(f, "13812345678");
                        Type(f, "txtSendKey", "13812345678", Keys.Enter);
                    });
                    win.Key(Keys.F7);
                    Assert.Equal(new[] { "|手机号码格式不正确", "|会员不存在" }, win.Shown);
                    Assert.Equal(1.8m, Price(win));
                    Assert.Equal(1, Convert.ToInt32(win.Master["mVIP_ID"]));
                    Assert.Equal("会  员:13812345678", win.Text("lblVIP"));
                    Assert.Equal("1.80", win.Text("lbMoney"));

                    win.Answer<frmSelMember>(f => SaleWindow.Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F4)));
                    win.Key(Keys.F7);
                    Assert.Null(SysVar.member);
                    Assert.Equal(2m, Price(win));
                    Assert.Equal(0, Convert.ToInt32(win.Master["mVIP_ID"]));
                    Assert.Equal("会  员:", win.Text("lblVIP"));
                }
            }
            finally
            {
                SysVar.member = null;
            }
        }

        // A scheme on member grades matches the member's grade, not the member's id, whether its conditions are
        // ORed or listed plainly; plain pricing passes over a grade condition it does not read as goods.
        [Fact]
        public void GradeSchemesMatchTheMembersGrade()
        {
            Assert.Equal("", DataHelperLocal.ExecuteSQL(@"INSERT INTO corecmspromotion(id, name, type, sort, startTime, endTime, isEnable, isDel,
                storeScope, conditions, results, conditionalType) VALUES(91, N'普通会员八折', 1, 91, '2024-01-01', '2099-12-31', 1, 0, '[all]',
                '[{""code"":""USER_GRADE"",""parameters"":""{\""grades\"":\""1\""}""}]',
                '[{""code"":""GOODS_DISCOUNT"",""parameters"":""{\""discount\"":8}""}]', 'OR')"));
            try
            {
                SysVar.member = new Model.CoreCmsUser { id = 7, grade = 1 };
                SysFunction fun = new SysFunction();
                int type = 0, count = 0;
                decimal discount = 0;
                string code = "";
                Assert.Equal(2.4m, fun.GetPromotionPriceByConditon(1, 1002, 1, 3m, 3m, 1002, ref type, ref discount, ref count, ref code));
                Assert.Equal(2m, fun.GetPromotionPrice(1, 1001, 1, 2m, 2m, 1001, ref type));
                Assert.Equal(new[] { 1003 }, fun.GetPromotionPrice(DataHelperLocal.GetDataTable("select * from ProductK where FItemID in (1001, 1003)")).Keys);
            }
            finally
            {
                SysVar.member = null;
                DataHelperLocal.ExecuteSQL("delete from corecmspromotion where id = 91");
            }
        }

        // A card member's input cancelled and taking the member off confirmed (A_ShowInputForm flag 7): each
        // line's discount amount is what its list amount exceeds its actual amount by.
        [Fact]
        public void CardMemberTakenOffKeepsTheDiscountAmounts()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1002");
                win.Get<Control>("txtCardNo").Text = "88000001";
                win.Answer<frmInputTxt>(f => f.Close());
                win.BoxAnswers.Enqueue(DialogResult.OK);
                typeof(frmMainWin).GetMethod("A_ShowInputForm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(win.Form, new object[] { "请输入会员卡号", 7 });
                Assert.Equal("请问：|要取消会员选择吗?", win.Shown.Single());
                DataRow line = win.Lines.Rows[0];
                Assert.Equal(new[] { 3m, 2.5m, 0.5m }, new[] { "mFAmount", "mFActualAmount", "mFDisAmount" }.Select(c => Convert.ToDecimal(line[c])));
            }
        }

        // A free gift stays free when the member is put on the bill, cleared (F7, F4) and the member label
        // clicked with none.
        [Fact]
        public void GiftStaysFreeWhenTheMemberIsCleared()
        {
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    win.Scan("1006");
                    win.Answer<frmSelMember>(f =>
                    {
                        LookUp(f, "13812345678");
                        Type(f, "txtSendKey", "13812345678", Keys.Enter);
                    });
                    win.Key(Keys.F7);
                    win.Answer<frmSelMember>(f => SaleWindow.Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F4)));
                    win.Key(Keys.F7);
                    Assert.Null(SysVar.member);
                    win.Click("lblVIP");
                    Assert.Equal(0m, Convert.ToDecimal(win.Lines.Rows[1]["mFActualAmount"]));
                    Assert.Equal("4.50", win.Text("lbMoney"));
                }
            }
            finally
            {
                SysVar.member = null;
            }
        }

        // Menu 118 (其它功能, Ins) opens frmGetMember: the member found at head office goes on the bill.
        [Fact]
        public void MemberIsLookedUpFromTheFunctionsMenu()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1001");
                win.Answer<frmOther>(f => { f.txtKey.Text = "118"; f.DoOK(); });
                win.Answer<frmGetMember>(f =>
                {
                    Type(f, "txtKey", "13900009999", Keys.Enter);
                    Type(f, "txtKey", "13812345678", Keys.Enter);
                    Type(f, "txtKey", "13812345678", Keys.Enter);
                });
                win.Key(Keys.Insert);
                Assert.Equal(new[] { "|会员不存在" }, win.Shown);
                Assert.Equal(1, Convert.ToInt32(win.Master["mVIP_ID"]));
                Assert.Equal("张三", win.Master["vipName"]);
                Assert.Equal("会  员:13812345678", win.Text("lblVIP"));
            }
        }

        // J19: Ctrl+F7 needs a member on the bill; frmSelVIPPresentGoods takes the gift's points off the
        // member at head office (not more than the member has), then the bill starts afresh.
        [Fact]
        public void MemberCollectsAGiftForPoints()
        {
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    win.Key(Keys.Control | Keys.F7);
                    win.Answer<frmSelMember>(f =>
                    {
                        LookUp(f, "13812345678");
                        f.DoOK();
                    });
                    win.Key(Keys.F7);
                    win.Scan("1001");
                    string given = null;
                    win.Answer<frmSelVIPPresentGoods>(f =>
                    {
                        given = f.txtCardNo.Text + " " + f.iVipID.Text + " " + f.txtVipName.Text + " " + f.txtSpareFs.Text;
                        DataGridView grid = Find<DataGridView>(f, "gridGoods");
                        grid.CurrentCell = grid.Rows[1].Cells[0];
                        Type(f, "txtQty", "3", Keys.Enter);
                        Type(f, "txtQty", "1", Keys.Enter);
                    });
                    win.Key(Keys.Control | Keys.F7);
                    Assert.Equal("13812345678 1 张三 100", given);
                    Assert.Equal(new[] { "|请先选择会员资料!", "提示|会员积分不足，不能领取!", "提示|苏打饼干 1个 领取成功，扣除积分 50" }, win.Shown);
                    Assert.Null(SysVar.member);
                    Assert.Equal(0, win.Lines.Rows.Count);
                }
                Assert.Equal(50m, Convert.ToDecimal(RmoWebService.GetPosDataTableBySql("select mSpareFs from VIP_UserInfo where VIP_InterID = 1").Rows[0][0]));
                Assert.Equal(50m, Convert.ToDecimal(DataHelperLocal.GetValue("select mSpareFs from VIP_UserInfo where VIP_InterID = 1")));
            }
            finally
            {
                RmoWebService.GetPosDataSetBySql("update VIP_UserInfo set mSpareFs = 100 where VIP_InterID = 1");
                DataHelperLocal.ExecuteSQL("update VIP_UserInfo set mSpareFs = 0 where VIP_InterID = 1");
                SysVar.member = null;
            }
        }

        // With the member link on (Parameter.mVIP_Link), the sale window opens on the list of members
        // whose birthday is today, from head office.
        [Fact]
        public void BirthdayMembersAreListedAtStartUp()
        {
            DataHelperLocal.ExecuteSQL("update Parameter set mVIP_Link = 1");
            List<string> listed = new List<string>();
            try
            {
                using (new Answer<frmVIPBirthdayInfo>(f => listed.AddRange(f.dtGoods.Rows.Cast<DataRow>().Select(r => r["CardNo"] + " " + r["UserName"]))))
                using (SaleWindow.Open("1001", "123"))
                {
                }
                Assert.Equal(new[] { "88000003 王五" }, listed);
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("update Parameter set mVIP_Link = 0");
            }
        }

        // The birthday list's pages (SysFunction.GetPageSQL): page 2 of 2 rows starts after page 1 ends.
        [Fact]
        public void ListPagesFollowEachOther()
        {
            string sql = "Declare @PageIndex int Declare @PageSize int Set @PageIndex = 1 Set @PageSize = 2 " +
                SysFunction.GetPageSQL("FItemID", "FItemID", "from ProductK where FItemID between 1001 and 1005");
            DataTable page = DataHelperLocal.GetDataTable(sql);
            Assert.Equal(new[] { 1003, 1004 }, page.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["FItemID"])));
            Assert.Equal(5, Convert.ToInt32(page.Rows[0]["FRowCount"]));
        }

        // frmSelMember's F11 opens frmMemberInfo: the phone is registered at head office (once), the card it
        // is given is kept locally, and the new member is found by phone.
        [Fact]
        public void NewMemberIsRegisteredAtHeadOfficeAndFoundByPhone()
        {
            List<string> shown = new List<string>();
            try
            {
                using (MessageBoxWatcher watcher = new MessageBoxWatcher())
                using (frmSelMember sel = new frmSelMember())
                using (new Answer<frmMemberInfo>(info =>
                {
                    Find<TextBox>(info, "txtMobile").Text = "13700000001";
                    Find<TextBox>(info, "txtName").Text = "赵六";
                    info.DoOK();
                }))
                using (new Answer<frmSelMember>(f =>
                {
                    SaleWindow.Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F11));     // 新增会员
                    SaleWindow.Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F11));     // the same phone again is refused
                    Find<TextBox>(f, "txtSendKey").Text = "13700000001";
                    SaleWindow.Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F7));
                    Type(f, "txtSendKey", "13700000001", Keys.Enter);
                }))
                {
                    Assert.Equal(DialogResult.OK, sel.ShowDialog());
                    shown.AddRange(watcher.Shown);
                }
                Assert.Equal(new[] { "提示|会员注册成功，卡号：88000004", "提示|该手机号已是会员!" }, shown);
                Assert.Equal("赵六", SysVar.member.nickName);
                Assert.Equal(4, SysVar.member.id);
                Assert.Equal("普通会员", SysVar.member.gradeName);
                DataRow local = DataHelperLocal.GetDataTable("select * from VIP_UserInfo where VIP_InterID = 4").Rows[0];
                Assert.Equal("88000004", local["CardNo"]);
                Assert.Equal("13700000001", local["Telephone"]);
                Assert.Equal(0, Convert.ToInt32(local["CardState"]));
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("delete from VIP_UserInfo where VIP_InterID = 4");
                SysVar.member = null;
            }
        }

        // frmSelVipUser (card or phone) through SysMemberService.GetMemberInfo: several local matches open
        // frmGetVipUser; a card the till lacks comes from head office and is kept; a lost or unknown card is
        // not found.
        [Fact]
        public void CardMembersAreFoundLocallyOrFetchedFromHeadOffice()
        {
            DataHelperLocal.ExecuteSQL(@"insert into VIP_UserInfo(VIP_InterID, VIP_VGID, CardNo, UserName, Telephone, CardState, mSpareJe, mSpareFs)
                values(90, 1, '88000090', N'张三家属', '13812345678', 0, 5, 0)");
            List<string> shown = new List<string>(), seen = new List<string>();
            try
            {
                using (MessageBoxWatcher watcher = new MessageBoxWatcher())
                using (frmSelVipUser sel = new frmSelVipUser(0))
                using (new Answer<frmGetVipUser>(pick =>
                {
                    DataGridView grid = Find<DataGridView>(pick, "gridVipUser");
                    seen.Add(grid.Rows.Count.ToString());
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "88000090").Cells[0];
                    pick.DoOK();
                }))
                using (new Answer<frmSelVipUser>(f =>
                {
                    // two local members share the phone: the picker chooses one
                    Type(f, "txtSendKey", "13812345678", Keys.Enter);
                    seen.Add(f.iVipID + " " + Find<Label>(f, "lblUserName").Text);
                    // not here: fetched from head office and kept
                    Type(f, "txtSendKey", "88000003", Keys.Enter);
                    seen.Add(f.iVipID + " " + Find<Label>(f, "lblUserName").Text);
                    // a lost card comes down but is not used; an unknown card is not found
                    Type(f, "txtSendKey", "88000002", Keys.Enter);
                    seen.Add(f.iVipID + " " + Find<Label>(f, "lblUserName").Text);
                    Type(f, "txtSendKey", "99999999", Keys.Enter);
                    Type(f, "txtSendKey", "88000003", Keys.Enter);
                    Type(f, "txtSendKey", "", Keys.Enter);
                }))
                {
                    Assert.Equal(DialogResult.OK, sel.ShowDialog());
                    Assert.Equal(3, sel.iVipID);
                    shown.AddRange(watcher.Shown);
                }
                Assert.Equal(new[] { "2", "90 张三家属", "3 王五", "0 " }, seen);
                Assert.Equal(new[] { "提示|没此会员卡号,请检查!", "提示|没此会员卡号,请检查!" }, shown);
                Assert.Equal("13900000003", DataHelperLocal.GetValue("select Telephone from VIP_UserInfo where VIP_InterID = 3"));
                Assert.Equal(1, Convert.ToInt32(DataHelperLocal.GetValue("select CardState from VIP_UserInfo where VIP_InterID = 2")));
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("delete from VIP_UserInfo where VIP_InterID in (2, 3, 90)");
            }
        }
    }
}
