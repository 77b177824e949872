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
    /// The sale window as Program.Main opens it: frmLogin confirmed by the cashier (a shift is begun with a
    /// float of 100 when none is open), then new frmMainWin() shown. Keys reach it as Windows delivers them:
    /// the form first (KeyPreview), then txtSendKey. Dialogs that it opens are answered by the actions
    /// handed to Answer; message boxes are closed and recorded in Shown as "caption|text".
    /// </summary>
    public sealed class SaleWindow : IDisposable
    {
        public readonly frmMainWin Form;
        private readonly MessageBoxWatcher mBoxes = new MessageBoxWatcher();
        private readonly Timer mDialogs = new Timer();
        private readonly List<KeyValuePair<Type, Action<Form>>> mAnswers = new List<KeyValuePair<Type, Action<Form>>>();

        /// <summary>Closes the till's shift, logs the cashier in (a new shift) and opens the sale window.</summary>
        public static SaleWindow Open(string user, string password)
        {
            Assert.Equal("", DataHelperLocal.ExecuteSQL("Update Parameter_Pos set ClassUser = '', InBoxMoney = 0"));
            List<string> shown = new List<string>();
            Assert.Equal(DialogResult.OK, Login(user, password, false, shown));
            return new SaleWindow();
        }

        private SaleWindow()
        {
            mDialogs.Interval = 200;
            mDialogs.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != Form).ToList())
                {
                    int i = mAnswers.FindIndex(a => a.Key.IsInstanceOfType(f));
                    if (i < 0) continue;
                    Action<Form> act = mAnswers[i].Value;
                    mAnswers.RemoveAt(i);
                    act(f);
                }
            };
            mDialogs.Start();
            Form = new frmMainWin();
            bool shown = false;
            Form.Shown += delegate { shown = true; };
            Form.Show();
            while (!shown) Application.DoEvents();
            Application.DoEvents();
        }

        public List<string> Shown { get { return mBoxes.Shown; } }

        /// <summary>Answers for the next message boxes, in turn (a box is closed when none is left).</summary>
        public Queue<DialogResult> BoxAnswers { get { return mBoxes.Answers; } }

        /// <summary>The bill's lines (binDetail).</summary>
        public DataTable Lines { get { return (DataTable)Form.binDetail.DataSource; } }

        /// <summary>The bill's header (binMaster).</summary>
        public DataRow Master { get { return ((DataTable)Get<BindingSource>("binMaster").DataSource).Rows[0]; } }

        /// <summary>A control or component of the window by its field name.</summary>
        public T Get<T>(string field)
        {
            return (T)typeof(frmMainWin).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public string Text(string field) { return Get<Control>(field).Text; }

        /// <summary>The next visible dialog of type T (opened by what the test does next) is handed to answer.</summary>
        public void Answer<T>(Action<T> answer) where T : Form
        {
            mAnswers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => answer((T)f)));
        }

        /// <summary>A key pressed while the input box has the focus.</summary>
        public void Key(Keys keyData)
        {
            KeyEventArgs e = new KeyEventArgs(keyData);
            Raise(Form, "OnKeyDown", e);
            if (!e.Handled) Raise(Get<Control>("txtSendKey"), "OnKeyDown", e);
            Application.DoEvents();
        }

        /// <summary>
        /// F10: the exchange is left to finish, then closed and disposed (frmMainWin disposes it as well);
        /// answers its title and the lines it showed.
        /// </summary>
        public List<string> Exchange()
        {
            List<string> shown = null;
            frmDataExchange exchange = null;
            Answer<frmDataExchange>(f => { exchange = f; shown = Finish(f); });
            Key(Keys.F10);
            exchange.Dispose();
            return shown;
        }

        /// <summary>Waits until frmDataExchange has run (btnOK enabled), then confirms it; answers its title and the lines it showed.</summary>
        public static List<string> Finish(frmDataExchange exchange)
        {
            Control ok = Find<Control>(exchange, "btnOK");
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!ok.Enabled)
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            List<string> shown = new List<string> { Find<Control>(exchange, "lbTitle").Text };
            shown.AddRange(Find<ListBox>(exchange, "lstMsg").Items.Cast<string>());
            exchange.DoOK();
            return shown;
        }

        /// <summary>A code typed or scanned into the input box, then Enter.</summary>
        public void Scan(string code)
        {
            Get<Control>("txtSendKey").Text = code;
            Key(Keys.Enter);
        }

        /// <summary>A click on the control of that field.</summary>
        public void Click(string field)
        {
            Raise(Get<Control>(field), "OnClick", EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>The control of that name anywhere on the form.</summary>
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>A key pressed on a dialog (its own key handling).</summary>
        public static void Press(Control control, Keys key)
        {
            Raise(control, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>Types the amount into the tender box of frmSetBalance and presses key (Enter: settle, F1..: that pay type).</summary>
        public static void Tender(Form f, string amount, Keys key)
        {
            Find<Control>(f, "txtAmount").Text = amount;
            Press(f, key);
        }

        /// <summary>A local query whose values are @p0, @p1, … (strings as varchar, numbers as decimal).</summary>
        public static DataTable Query(string sql, params object[] values)
        {
            SqlParameterList p = new SqlParameterList();
            for (int i = 0; i < values.Length; i++)
                p.Add("@p" + i, values[i] is string ? SqlDbType.VarChar : SqlDbType.Decimal, values[i]);
            return DataHelperLocal.GetDataTable(sql, p.Get_List());
        }

        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Shows frmLogin modally as Program.Main does; once it is up, types user and password and
        /// presses F8 when offline, then clicks 登录. A shift dialog is filled with money 100 and
        /// confirmed; in the till dialog the first till is chosen. Message boxes are closed and
        /// returned as "caption|text".
        /// </summary>
        public static DialogResult Login(string user, string password, bool offline, List<string> shown)
        {
            using (MessageBoxWatcher watcher = new MessageBoxWatcher())
            using (frmLogin frm = new frmLogin())
            using (Timer type = new Timer())
            using (Timer shift = new Timer())
            {
                // a timer does not tick again while its own tick runs a modal dialog, so the dialogs
                // that login opens have their own timer
                shift.Interval = 300;
                shift.Tick += delegate
                {
                    foreach (frmClassBegin begin in Application.OpenForms.OfType<frmClassBegin>().Where(f => f.Visible).ToList())
                    {
                        begin.Controls.Find("txtMoney", true)[0].Text = "100";
                        begin.DoOK();
                    }
                    foreach (frmPosInfoSel till in Application.OpenForms.OfType<frmPosInfoSel>().Where(f => f.Visible).ToList())
                        till.DoOK();
                };
                type.Interval = 300;
                type.Tick += delegate
                {
                    if (!frm.Visible) return;
                    type.Stop();
                    frm.Controls.Find("textBox1", true)[0].Text = user;
                    frm.Controls.Find("textBox2", true)[0].Text = password;
                    if (offline)
                        Raise(frm, "OnKeyDown", new KeyEventArgs(Keys.F8));
                    Raise(frm.Controls.Find("lbOK", true)[0], "OnClick", EventArgs.Empty);
                    if (frm.DialogResult == DialogResult.None)
                        frm.Close();
                };
                shift.Start();
                type.Start();
                DialogResult result = frm.ShowDialog();
                shown.AddRange(watcher.Shown);
                return result;
            }
        }

        /// <summary>
        /// Leaves the window without its FormClosing (which ends the process): the background check timer
        /// is stopped and the window disposed.
        /// </summary>
        public void Dispose()
        {
            IDisposable timer = (IDisposable)typeof(frmMainWin).GetField("_timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
            if (timer != null) timer.Dispose();
            Form.Dispose();
            mDialogs.Dispose();
            mBoxes.Dispose();
        }
    }

    /// <summary>
    /// Answers each visible dialog of type T once with act (its own timer: a timer does not tick
    /// while its own tick runs a modal dialog). Disposing stops it and disposes the dialogs answered,
    /// which their callers may leave undisposed.
    /// </summary>
    public sealed class Answer<T> : IDisposable where T : Form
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
}
