/*
 * Unit tests of two custom controls, each hosted on a small BaseForm subclass that records the
 * calls the controls make back to it. One is a paged tile group that pages through a table and
 * reports clicks through ItemClick. The other is an on-screen keyboard that edits a text box and
 * calls DoOK. Clicks are simulated by invoking Control's protected OnClick through reflection, so
 * no window is shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseLib;
using ControlLib;
using Xunit;

namespace POS.Tests
{
    public class ControlLibTests
    {
        /// <summary>
        /// Records callbacks for the assertions: Clicked as "id/flag", and iOK as the number of
        /// DoOK calls.
        /// </summary>
        private class TestForm : BaseForm
        {
            public string Clicked = "";
            public int iOK = 0;
            public override void ItemClick(string sID, int iFlag) { Clicked = sID + "/" + iFlag; }
            public override void DoOK() { iOK++; }
        }

        private static void Click(Control c)
        {
            // OnClick is protected, so reflection raises the Click event the way a real click
            // would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        // frmMainWin's goods tiles: a tile click hands the row's first column and the group's Flag
        // to the form's ItemClick, and the page buttons move through the rows.
        [Fact]
        public void PageGroupTileCallsItemClickWithRowIdAndPagesThroughRows()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("FItemID", typeof(int));
            dt.Columns.Add("FNumber", typeof(string));
            dt.Columns.Add("prmc", typeof(string));
            dt.Columns.Add("lsj", typeof(decimal));
            // Six rows with ids 101 to 106 and names 商品1 to 商品6.
            for (int i = 1; i <= 6; i++) dt.Rows.Add(100 + i, "0" + i, "商品" + i, i);
            using (TestForm frm = new TestForm())
            {
                ksPageGroup pc = new ksPageGroup { Size = new Size(200, 120) };
                frm.Controls.Add(pc);
                pc.DataSource = dt;
                pc.Flag = 2;
                pc.childBtnSize = new Size(100, 60);
                pc.BindItem();
                // A 200×120 group with 100×60 tiles holds 2×2 = 4 tiles a page, so six rows make
                // pages of 4 and 2.
                Assert.Equal(4, pc.Controls.Count);
                Assert.StartsWith("商品1", ((KsButton)pc.Controls[0]).ButtonText);

                pc.NextPage();
                pc.NextPage();
                // The second NextPage stays on the last page, which holds rows 105 and 106, so its
                // second tile is id 106.
                Assert.Equal(2, pc.Controls.Count);
                Click(pc.Controls[1]);
                Assert.Equal("106/2", frm.Clicked);

                pc.FirstPage();
                Assert.Equal(4, pc.Controls.Count);
                pc.EndPage();
                // EndPage then PrePage lands back on page one, whose first tile is 101.
                pc.PrePage();
                Click(pc.Controls[0]);
                Assert.Equal("101/2", frm.Clicked);
            }
        }

        // frmGetRight / frmSelMember: the on-screen keys type into InputControl at the caret,
        // 退格/清除 edit it and 确定 runs the form's DoOK.
        [Fact]
        public void KeyBoardTypesIntoInputControlAndEnterRunsDoOK()
        {
            using (TestForm frm = new TestForm())
            {
                TextBox txt = new TextBox();
                KsKeyBoard kb = new KsKeyBoard { InputControl = txt, Size = new Size(409, 300) };
                frm.Controls.Add(txt);
                frm.Controls.Add(kb);
                Func<string, Control> key = s => kb.Controls.Cast<Control>().First(c => c.Text == s);

                // 退格 deletes the 8 just typed, leaving 139.5.
                foreach (string s in new[] { "1", "3", "8", "退格", "9", "." , "5" }) Click(key(s));
                Assert.Equal("139.5", txt.Text);
                txt.SelectionStart = 0;
                // With the caret at 0, the key inserts at the start instead of appending.
                Click(key("7"));
                Assert.Equal("7139.5", txt.Text);
                Click(key("清除"));
                Assert.Equal("", txt.Text);
                Click(key("确定"));
                Assert.Equal(1, frm.iOK);
            }
        }
    }
}
