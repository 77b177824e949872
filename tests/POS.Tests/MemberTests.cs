using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using POS;
using Xunit;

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

        /// <summary>
        /// Answers each visible dialog of type T once with act (its own timer: a timer does not tick
        /// while its own tick runs a modal dialog). Disposing stops it and disposes the dialogs answered,
        /// which their callers may leave undisposed.
        /// </summary>
        private sealed class Answer<T> : IDisposable where T : Form
        {
            readonly List<T> mDone = new List<T>();
            readonly Timer mTimer = new Timer { Interval = 200 };

            public Answer(Action<T> act)
            {
                mTimer.Tick += delegate
                {
                    foreach (T f in Application.OpenForms.OfType<T>().Where(f => f.Visible && !mDone.Contains(f)).ToList())
                    {
                        mDone.Add(f);
                        act(f);
                        if (f.Visible && f.DialogResult == DialogResult.None)
                            f.Close();
                    }
                };
                mTimer.Start();
            }

            public void Dispose()
            {
                mTimer.Dispose();
                mDone.ForEach(f => f.Dispose());
            }
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Types text into the box and presses key on it.</summary>
        private static void Type(Control form, string box, string text, Keys key)
        {
            TextBox txt = Find<TextBox>(form, box);
            txt.Text = text;
            Raise(txt, "OnKeyDown", new KeyEventArgs(key));
        }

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
                    Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F11));     // 新增会员
                    Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F11));     // the same phone again is refused
                    Find<TextBox>(f, "txtSendKey").Text = "13700000001";
                    Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F7));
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
