using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using POS;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// The sale window's input dialogs, shown as their callers show them and answered by key presses.
    /// </summary>
    public class DialogTests
    {
        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        private static void Type(TextBox txt, string text, Keys key)
        {
            txt.Text = text;
            Raise(txt, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>Runs act once, as soon as frm is up (from a timer that ticks inside its modal loop).</summary>
        private static Timer Answer(Form frm, Action act)
        {
            Timer timer = new Timer();
            timer.Interval = 300;
            timer.Tick += delegate
            {
                if (!frm.Visible) return;
                timer.Stop();
                act();
            };
            timer.Start();
            return timer;
        }

        // A goods without a price asks for one (frmMainWin.Scan.cs A_GetGoods): the caller reads the
        // text as a decimal, so text that is not a number is not confirmed; Esc cancels.
        [Fact]
        public void PriceDialogConfirmsOnlyANumber()
        {
            using (frmInputTxt frm = new frmInputTxt())
            {
                bool bStayed = false;
                frm.lbFlag.Text = "请输入单价：";
                using (Answer(frm, delegate
                {
                    Type(frm.txtSendKey, "12元", Keys.Enter);
                    bStayed = frm.Visible && frm.DialogResult == DialogResult.None;
                    Type(frm.txtSendKey, "12.5", Keys.Enter);
                }))
                    Assert.Equal(DialogResult.OK, frm.ShowDialog());
                Assert.True(bStayed);
                Assert.Equal(12.5m, CommFunc.ConvertDBNullToDecimal(frm.txtSendKey.Text));
            }
            using (frmInputTxt frm = new frmInputTxt())
            using (Answer(frm, delegate { Type(frm.txtSendKey, "8", Keys.Escape); }))
                Assert.Equal(DialogResult.Cancel, frm.ShowDialog());
        }

        // Insert / btnOther: SysFunction.SetOtherID returns the code that frmOther hands back; a code
        // that the menu does not offer is refused, a function is picked by clicking it.
        [Fact]
        public void OtherFunctionsHandBackOnlyAnOfferedCode()
        {
            frmOther shown = null;
            bool bStayed = false;
            using (MessageBoxWatcher watcher = new MessageBoxWatcher())
            using (Timer type = new Timer())
            {
                type.Interval = 300;
                type.Tick += delegate
                {
                    shown = Application.OpenForms.OfType<frmOther>().FirstOrDefault(f => f.Visible);
                    if (shown == null) return;
                    type.Stop();
                    Type(shown.txtKey, "35", Keys.Enter);
                    bStayed = shown.Visible;
                    ListView lvw = (ListView)shown.Controls.Find("lvwOther", true)[0];
                    ListViewItem item = lvw.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "库存查询");
                    item.Selected = true;
                    Raise(lvw, "OnClick", EventArgs.Empty);
                };
                type.Start();
                Assert.Equal(1006, new SysFunction().SetOtherID(null));
                Assert.True(bStayed);
                Assert.Equal(new[] { "提示|没有该功能代码！" }, watcher.Shown);
            }
            // the message box is owned by the form; Mono fails when it collects the two undisposed
            shown.Dispose();
        }
    }
}
