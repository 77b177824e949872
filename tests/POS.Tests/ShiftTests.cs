/*
 * Drives the till's shift hand-over and its sales view the way a cashier does, against the local
 * database and head office. Each test first opens a shift, either through SaleWindow.Open or
 * BeginShift. It then makes sales, either with the sale window's keys or by inserting bill rows
 * directly with Sale, and opens frmSetClass, frmLogin or frmPosView, answering their dialogs with
 * timers and queued message-box answers. Results are read back from the local Pr_PosClass, Pr_PosK
 * and Parameter_Pos rows, from head office through RmoWebService, and from the print files left in
 * Spool. Bills inserted by a test are removed in its finally block by DeleteSales, and changed
 * Parameter_Pos flags are reset there too.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using POS;
using Xunit;

namespace POS.Tests
{
    /// <summary>The shift hand-over (J29) and the sales view (J30), driven as a cashier drives them (issue 15).</summary>
    [Collection("Database")]
    public class ShiftTests : IClassFixture<HeadOfficeFixture>
    {
        /// <summary>
        /// Folder whose .txt files are read as print jobs; Jobs takes a snapshot of them before an
        /// action and NewJob reads the single file that appeared after it.
        /// </summary>
        static readonly string Spool = Path.Combine(Application.StartupPath, "Spool");

        /// <summary>
        /// xUnit builds a new instance for every test, so this setup runs before each one.
        /// </summary>
        public ShiftTests(DatabaseFixture db, HeadOfficeFixture hq)
        {
            // The ini path is set before CheckLocalConn, so the local connection is checked
            // against the fixture's database rather than a default one.
            API.sIniFile = db.IniFile;
            DataHelperLocal.CheckLocalConn();
            hq.PointTill();
        }

        /// <summary>
        /// A sale of the open shift saved as the till saves it: one line of item x qty at price, and its
        /// payments as (pay id, amount kept, amount tendered) triples. Answers the bill's KInterID.
        /// </summary>
        static int Sale(int item, decimal qty, decimal price, params decimal[] pays)
        {
            // The bill number is "SH" followed by this id, e.g. SH57 for id 57; the data-check
            // test finds the bill at head office by that same string.
            int kInterId = new SysFunction().GetMaxID("Pr_PosK", "KInterID");
            SqlParameterList p = new SqlParameterList();
            p.Add("@KInterID", SqlDbType.Int, kInterId);
            p.Add("@PBillNo", SqlDbType.VarChar, 50, "SH" + kInterId);
            // The bill is tied to the shift and cashier held in SysVar, so a shift must already be
            // open; otherwise the sales view, filtered by the shift's bill number, won't show it.
            p.Add("@mClassID", SqlDbType.Int, SysVar.iClassID);
            p.Add("@mczyID", SqlDbType.Int, SysVar.iUserID);
            p.Add("@mFItemID", SqlDbType.Int, item);
            p.Add("@mFQty", SqlDbType.Decimal, qty);
            p.Add("@mFPrice", SqlDbType.Decimal, price);
            // The amount is qty x price, e.g. 2 x 2 = 4. It serves as the total, the real amount,
            // the paid amount and the line amount, so the bill carries no discount and no change.
            p.Add("@PAmount", SqlDbType.Decimal, qty * price);
            StringBuilder sql = new StringBuilder(@"
                INSERT INTO Pr_PosK(KInterID, PBillNo, PAmount, PRealAmount, PDisAmount, PReduceAmount, PPayAmount, PChangeAmount, PPOSDate, PPOSTime,
                    PStID, mczyID, mywyID, mposID, mVIP_ID, mClassID, VIP_Integral, FHeaQ_InterID, K_UpBz)
                VALUES(@KInterID, @PBillNo, @PAmount, @PAmount, 0, 0, @PAmount, 0, convert(varchar(10),Getdate(),120), Getdate(),
                    1, @mczyID, 1, 2001, 0, @mClassID, 0, 0, 0)
                INSERT INTO Pr_PosMx(MInterID, mEntryNO, mFItemID, mFUnitID, mFQty, mFPrice, mFDiscount, mFDisAmount, mFActualPrice, mFAmount,
                    mFActualAmount, mFReduceAmount, mFPOSType, mFDataType, mFPromType)
                SELECT @KInterID, 1, FItemID, UnitID, @mFQty, @mFPrice, 1, 0, @mFPrice, @PAmount, @PAmount, 0, 1, 1, 0 FROM ProductK WHERE FItemID = @mFItemID");
            // pays must hold whole triples of pay id, amount kept and amount tendered. The step of
            // 3 makes the suffixes 0, 3, 6…, so each payment's parameters are unique. For example,
            // (1, 5, 5, 9, 4, 4) gives two payment rows: pay id 1 keeps 5 and pay id 9 keeps 4.
            for (int i = 0; i < pays.Length; i += 3)
            {
                // The pay id arrives as a decimal in the params array and is cast back to int for
                // the parameter.
                p.Add("@POS_PayID" + i, SqlDbType.Int, (int)pays[i]);
                p.Add("@POS_PayJe" + i, SqlDbType.Decimal, pays[i + 1]);
                p.Add("@FPayAmount" + i, SqlDbType.Decimal, pays[i + 2]);
                sql.AppendFormat(@"
                INSERT INTO Pr_PosPay(MInterID, POS_PayID, POS_PayJe, FPayAmount, FPayIndex)
                SELECT @KInterID, mpayid, @POS_PayJe{0}, @FPayAmount{0}, mpayindex FROM PayTypeInfo WHERE mpayid = @POS_PayID{0}", i);
            }
            // The header, the line and every payment go in one batch. ExecuteSQL answers an empty
            // string on success, so any error text fails the assert. If the item is missing from
            // ProductK, or a pay id from PayTypeInfo, the matching SELECT inserts nothing and no
            // error is raised.
            Assert.Equal("", DataHelperLocal.ExecuteSQL(sql.ToString(), p.Get_List()));
            return kInterId;
        }

        /// <summary>
        /// Two sales made at the till: 2 x 矿泉水 paid with 10 in cash (4.00, change 6.00), then 3 x 可乐 paid
        /// by Alipay (F9, 9.00). Answers their bill numbers.
        /// </summary>
        static string[] TwoSales(SaleWindow win)
        {
            // Each scan adds its own line, so the two scans here and the three below give the five
            // line rows the sales-view test expects.
            win.Scan("1001");
            win.Scan("1001");
            // The frmSetBalance answer is registered before Enter. The dialog is modal, so only
            // SaleWindow's timer can answer it while Key is still running.
            win.Answer<frmSetBalance>(f => SaleWindow.Tender(f, "10", Keys.Enter));
            win.Key(Keys.Enter);
            // Read right after settling; the sales-view test pairs this number with the 4.00 cash
            // payment.
            string cash = win.Text("txtBillNo");
            // The pay-type setting and the approval flag hold only for the F9 payment. The finally
            // block puts them back and clears SysVar.pay, so later tests start from the defaults.
            SysVar.mbPay_type = 1;
            Sdk.Billing.Approve = true;
            try
            {
                win.Scan("6901234567908");
                win.Scan("6901234567908");
                win.Scan("6901234567908");
                // The mobile-pay dialog gets a payment code typed into its input box and is
                // confirmed.
                win.Answer<POS.MobilePay.frmMobilePay>(f => { f.txtSendKey.Text = "280000000000000003"; f.DoOK(); });
                win.Key(Keys.F9);
            }
            finally
            {
                Sdk.Billing.Approve = false;
                SysVar.mbPay_type = 0;
                SysVar.pay = null;
            }
            return new[] { cash, win.Text("txtBillNo") };
        }

        /// <summary>
        /// For each id, payments and lines are deleted before the header. The result is not
        /// asserted, so an id that is already gone is no error.
        /// </summary>
        static void DeleteSales(params int[] kInterIds)
        {
            foreach (int id in kInterIds)
            {
                SqlParameterList p = new SqlParameterList();
                p.Add("@KInterID", SqlDbType.Int, id);
                DataHelperLocal.ExecuteSQL(@"DELETE FROM Pr_PosPay WHERE MInterID = @KInterID DELETE FROM Pr_PosMx WHERE MInterID = @KInterID
                    DELETE FROM Pr_PosK WHERE KInterID = @KInterID", p.Get_List());
            }
        }

        /// <summary>Closes the till's shift and logs 1001 in: a shift of its own, begun with a float of 100 and sent to head office.</summary>
        static void BeginShift()
        {
            // ClassUser is emptied so that the login below starts a fresh shift. If Login did not
            // return OK, SysVar.iClassID would still name an older shift and later checks would
            // read the wrong row.
            Assert.Equal("", DataHelperLocal.ExecuteSQL("Update Parameter_Pos set ClassUser = '', InBoxMoney = 0"));
            Assert.Equal(DialogResult.OK, SaleWindow.Login("1001", "123", false, new List<string>()));
        }

        static DataRow Shift(int classId)
        {
            // Concatenates the id into the SQL and takes Rows[0], which throws if no shift has
            // that KInterID.
            return DataHelperLocal.GetDataTable("SELECT * FROM Pr_PosClass WHERE KInterID = " + classId).Rows[0];
        }

        static HashSet<string> Jobs()
        {
            // A missing Spool folder counts as holding no jobs, so the first print of a run is
            // still seen as new.
            return new HashSet<string>(Directory.Exists(Spool) ? Directory.GetFiles(Spool, "*.txt") : new string[0]);
        }

        static string NewJob(HashSet<string> before)
        {
            // Single demands exactly one new .txt since the snapshot; no new file, or two, throws
            // InvalidOperationException.
            return File.ReadAllText(Directory.GetFiles(Spool, "*.txt").Where(f => !before.Contains(f)).Single(), Encoding.UTF8);
        }

        static string Text(Control form, string name)
        {
            // Searches every nested control and takes the first match by name; a name that isn't
            // found throws.
            return form.Controls.Find(name, true)[0].Text;
        }

        static void Put(Control form, string name, string text)
        {
            form.Controls.Find(name, true)[0].Text = text;
        }

        /// <summary>The next frmLogin is confirmed as 1001 / 123 and the shift it begins gets a float of 100.</summary>
        static void AnswerLogin(SaleWindow win)
        {
            // The lbOK click is posted with BeginInvoke so that this tick returns first. A timer
            // does not tick while its own tick runs a modal dialog, and the login goes on to open
            // frmClassBegin, which the same SaleWindow timer must then answer.
            win.Answer<frmLogin>(f =>
            {
                Put(f, "textBox1", "1001");
                Put(f, "textBox2", "123");
                f.BeginInvoke((Action)(() => SaleWindow.Raise(f.Controls.Find("lbOK", true)[0], "OnClick", EventArgs.Empty)));
            });
            // Registered after the login answer. SaleWindow hands each visible dialog to the first
            // pending answer of a matching type, and removes that answer once it is used.
            win.Answer<frmClassBegin>(f => { Put(f, "txtMoney", "100"); f.DoOK(); });
        }

        [Fact]
        public void PageUpReportsTheShiftsTotalsClosesItAndLoginComesBack()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                // Captured before PageUp, because the hand-over moves SysVar to the next shift.
                int classId = SysVar.iClassID;
                string classBillNo = SysVar.iClassBillNo;
                TwoSales(win);
                // The snapshot is taken after the sales, so a receipt printed for them is not
                // mistaken for the hand-over report; NewJob accepts only one new file.
                HashSet<string> before = Jobs();
                string[] report = null;
                // Read before confirming. Expected cash is the float plus cash kept, 100 + 4.00 =
                // 104.00, and sales are 4.00 + 9.00 = 13.00. Entering 108 makes the counted cash
                // differ from the expected cash.
                win.Answer<frmSetClass>(f =>
                {
                    DataGridView grid = (DataGridView)f.Controls.Find("gridPay", true)[0];
                    report = new[] { Text(f, "txtClassBillNo"), Text(f, "txtBillCount"), Text(f, "txtAmount"), Text(f, "txtCashAmount") }
                        .Concat(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["mpayname"].Value + ":" + r.Cells["FPayCount"].Value + ":" + r.Cells["FPayAmount"].FormattedValue))
                        .ToArray();
                    Put(f, "txtMoney", "108");
                    f.DoOK();
                });
                // The answer is queued before the key, because the confirmation box opens inside
                // the PageUp handling.
                win.BoxAnswers.Enqueue(DialogResult.OK);
                AnswerLogin(win);
                // Within this one call, the whole chain runs: report dialog, confirmation, print,
                // upload, then login and the new shift.
                win.Key(Keys.PageUp);

                // Order: shift bill number, bill count, sales, expected cash, then one
                // "name:count:amount" entry per pay type.
                Assert.Equal(new[] { classBillNo, "2", "13.00", "104.00", "现金:1:4.00", "支付宝:1:9.00" }, report);
                Assert.Contains("请问：|确定要交班吗？", win.Shown);
                DataRow shift = Shift(classId);
                Assert.True(CommFunc.ConvertDBNullToBool(shift["FOffWorkFlag"]));
                Assert.NotEqual(DBNull.Value, shift["EndTime"]);
                Assert.Equal(108m, CommFunc.ConvertDBNullToDecimal(shift["FBoxEndAmount"]));
                Assert.Equal(2, CommFunc.ConvertDBNullToInt32(shift["FBillCount"]));

                // the closed shift reached head office
                DataRow hq = RmoWebService.GetPosDataTableBySql("select FOffWorkFlag, FBoxEndAmount from Pr_PosClass where ClassBillNo = '" + classBillNo + "'").Rows[0];
                Assert.True(Convert.ToBoolean(hq["FOffWorkFlag"]));
                Assert.Equal(108m, Convert.ToDecimal(hq["FBoxEndAmount"]));

                // The report carries the same figures as the dialog, laid out as "name  count
                // amount", e.g. cash, 1 bill, 4.00.
                string printed = NewJob(before);
                Assert.Contains("交班报表", printed);
                Assert.Contains("单据数：2", printed);
                Assert.Contains("销售金额：13.00", printed);
                Assert.Contains("现金  1  4.00", printed);
                Assert.Contains("支付宝  1  9.00", printed);
                Assert.Contains("应交现金：104.00", printed);
                Assert.Contains("实交现金：108.00", printed);

                // login came back and began the next shift
                Assert.NotEqual(classId, SysVar.iClassID);
                // After the relogin, Parameter_Pos names the cashier and points at the new shift,
                // which is still open.
                DataRow pos = DataHelperLocal.GetDataTable("select ClassUser, PosClassInterID from Parameter_Pos").Rows[0];
                Assert.Equal("1001", pos["ClassUser"]);
                Assert.Equal(SysVar.iClassID, Convert.ToInt32(pos["PosClassInterID"]));
                Assert.False(CommFunc.ConvertDBNullToBool(Shift(SysVar.iClassID)["FOffWorkFlag"]));
                Assert.Equal(SysVar.iClassID, Convert.ToInt32(win.Master["mClassID"]));   // the next bill is of the new shift
            }
        }

        [Fact]
        public void ShiftOfAnotherDayIsHandedOverAtLogin()
        {
            // The shift's BeginTime is moved back a day, and FSetClassType is set to 1, so that
            // the login below meets a shift of another day; the finally block resets the flag, so
            // other tests' logins are not forced into a hand-over.
            BeginShift();
            int classId = SysVar.iClassID;
            Assert.Equal("", DataHelperLocal.ExecuteSQL("Update Pr_PosClass set BeginTime = GETDATE() - 1 where KInterID = " + classId
                + " Update Parameter_Pos set FSetClassType = 1"));
            List<string> shown = new List<string>();
            try
            {
                // as Program.Main: the cashier confirms; the hand-over, the login after it and the new shift are answered
                using (MessageBoxWatcher boxes = new MessageBoxWatcher())
                using (frmLogin frm = new frmLogin())
                using (Timer answer = new Timer())
                {
                    // Two OK answers, in the order the boxes appear: the first closes the date
                    // prompt and the second confirms the hand-over.
                    boxes.Answers.Enqueue(DialogResult.OK);
                    boxes.Answers.Enqueue(DialogResult.OK);
                    // done keeps each form from being answered twice on later ticks. The timer
                    // keeps running because the outer login, the hand-over, the second login and
                    // the new shift's dialog appear one after another.
                    HashSet<Form> done = new HashSet<Form>();
                    answer.Interval = 300;
                    answer.Tick += delegate
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !done.Contains(f)).ToList())
                        {
                            // Both the outer login and the one after the hand-over are filled in
                            // the same way. The click is posted so this tick returns, and if the
                            // form's DialogResult is still None after the click, the form is
                            // closed so that its dialog ends.
                            if (f is frmLogin)
                            {
                                Put(f, "textBox1", "1001");
                                Put(f, "textBox2", "123");
                                f.BeginInvoke((Action)(() =>
                                {
                                    SaleWindow.Raise(f.Controls.Find("lbOK", true)[0], "OnClick", EventArgs.Empty);
                                    if (f.DialogResult == DialogResult.None) f.Close();
                                }));
                            }
                            else if (f is frmSetClass || f is frmClassBegin)
                            {
                                // The hand-over and the new shift both get 100 in txtMoney; DoOK
                                // is posted for the same reason as the login click.
                                Put(f, "txtMoney", "100");
                                f.BeginInvoke((Action)(((BaseLib.BaseForm)f).DoOK));
                            }
                            else continue;
                            done.Add(f);
                        }
                    };
                    answer.Start();
                    // The outer dialog ends with Cancel even though the hand-over and the new
                    // shift go through; the new shift is checked in the database below.
                    Assert.Equal(DialogResult.Cancel, frm.ShowDialog());
                    shown.AddRange(boxes.Shown);
                }
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("Update Parameter_Pos set FSetClassType = 0");
            }

            Assert.Equal(new[] { "|不能跨日期收银，请交班！", "请问：|确定要交班吗？" }, shown);
            Assert.True(CommFunc.ConvertDBNullToBool(Shift(classId)["FOffWorkFlag"]));
            Assert.NotEqual(classId, SysVar.iClassID);
            Assert.Equal(SysVar.iClassID, Convert.ToInt32(DataHelperLocal.GetValue("select PosClassInterID from Parameter_Pos")));
            // the new shift is of today: the next login goes through
            Assert.Equal(DialogResult.OK, SaleWindow.Login("1001", "123", false, shown));
        }

        [Fact]
        public void HandOverNeedsACountedAmountAndConfirmationAndAClosedShiftOnlyReprints()
        {
            BeginShift();
            int classId = SysVar.iClassID;
            // One bill of 1 x 2.00, paid 2.00 with pay id 1; the reprint below shows it as one
            // cash bill of 2.00.
            int sale = Sale(1001, 1, 2m, 1, 2m, 2m);
            try
            {
                using (MessageBoxWatcher boxes = new MessageBoxWatcher())
                {
                    using (Form owner = new Form())
                    using (frmSetClass frm = new frmSetClass())
                    {
                        // frmSetClass is shown modeless with an owner, so each DoOK returns here
                        // and the test can check the state between attempts.
                        frm.Owner = owner;
                        frm.BindData(classId.ToString());
                        frm.Show();
                        // A negative count is refused with a prompt and no confirmation, so no
                        // answer is queued for it.
                        Put(frm, "txtMoney", "-1");
                        frm.DoOK();
                        // The Cancel answers the confirmation for 102, so the shift stays open and
                        // ClassUser keeps 1001, as the next two asserts check.
                        boxes.Answers.Enqueue(DialogResult.Cancel);
                        Put(frm, "txtMoney", "102");
                        frm.DoOK();
                        Assert.False(CommFunc.ConvertDBNullToBool(Shift(classId)["FOffWorkFlag"]));
                        Assert.Equal("1001", DataHelperLocal.GetValue("select ClassUser from Parameter_Pos"));
                        boxes.Answers.Enqueue(DialogResult.OK);
                        frm.DoOK();
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                        Assert.Equal(new[] { "提示|请输入正确的实点现金！", "请问：|确定要交班吗？", "请问：|确定要交班吗？" }, boxes.Shown);
                    }
                    // Once the hand-over is confirmed, ClassUser is emptied, so no cashier is left
                    // logged in.
                    Assert.True(CommFunc.ConvertDBNullToBool(Shift(classId)["FOffWorkFlag"]));
                    Assert.Equal("", DataHelperLocal.GetValue("select ClassUser from Parameter_Pos"));

                    // double-clicked in the sales view, the closed shift only shows its report and prints it again
                    HashSet<string> before = Jobs();
                    bool canHandOver = true;
                    string counted = null;
                    using (frmPosView view = new frmPosView())
                    using (Timer answer = new Timer())
                    {
                        view.Show();
                        // No login has run since the hand-over, so SysVar.iClassBillNo still names
                        // the shift just closed.
                        Put(view, "txtClassBillNo", SysVar.iClassBillNo);
                        Refresh(view);
                        answer.Interval = 300;
                        // Answers the shift dialog that the double-click opens. It stops first so
                        // it acts once, records whether hand-over is still possible and what was
                        // counted, prints, then closes the dialog.
                        answer.Tick += delegate
                        {
                            frmSetClass f = Application.OpenForms.OfType<frmSetClass>().FirstOrDefault(x => x.Visible);
                            if (f == null) return;
                            answer.Stop();
                            canHandOver = f.Controls.Find("btnOK", true)[0].Enabled;
                            counted = Text(f, "txtMoney");
                            SaleWindow.Raise(f.Controls.Find("btnPrint", true)[0], "OnClick", EventArgs.Empty);
                            f.Close();
                        };
                        answer.Start();
                        // The timer answers the shift dialog while this raised double-click is
                        // still running.
                        SaleWindow.Raise(view.Controls.Find("gridClass", true)[0], "OnDoubleClick", EventArgs.Empty);
                    }
                    Assert.False(canHandOver);
                    // The closed shift shows the stored count, formatted to two places.
                    Assert.Equal("102.00", counted);
                    string printed = NewJob(before);
                    Assert.Contains("（重打）", printed);
                    Assert.Contains("现金  1  2.00", printed);
                    Assert.Contains("实交现金：102.00", printed);
                }
            }
            finally
            {
                DeleteSales(sale);
            }
        }

        /// <summary>The rows each grid of the sales view shows.</summary>
        static int[] Rows(Form view)
        {
            // Counts the rows of each grid, leaving out the empty new-row placeholder, in the
            // order the assertions list them.
            return new[] { "gridPos", "gridEmployee", "gridHandler", "gridClass", "gridPosPay", "gridPosBillList" }
                .Select(g => ((DataGridView)view.Controls.Find(g, true)[0]).Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow)).ToArray();
        }

        static void Refresh(Form view)
        {
            SaleWindow.Raise(view.Controls.Find("btnRefresh", true)[0], "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void SalesViewShowsTheBillsMadeInEachGridAndNoneForAnEmptyRange()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                string classBillNo = SysVar.iClassBillNo;
                string[] bills = TwoSales(win);
                int[] shown = null, empty = null;
                string[] pays = null;
                // Insert first opens frmOther, whose txtKey gets 1007; frmPosView follows it.
                win.Answer<frmOther>(f => { Put(f, "txtKey", "1007"); f.DoOK(); });
                win.Answer<frmPosView>(f =>
                {
                    Put(f, "txtClassBillNo", classBillNo);
                    Refresh(f);
                    shown = Rows(f);
                    // Each payment becomes "bill:caption:amount", and the list is sorted so that
                    // grid row order does not matter.
                    pays = ((DataGridView)f.Controls.Find("gridPosPay", true)[0]).Rows.Cast<DataGridViewRow>().Select(r => (DataRowView)r.DataBoundItem)
                        .Select(r => r["PBillNo"] + ":" + r["mCaption"] + ":" + Convert.ToDecimal(r["POS_PayJe"]).ToString("0.00")).OrderBy(s => s).ToArray();
                    ((DateTimePicker)f.Controls.Find("dt1", true)[0]).Value = new DateTime(2000, 1, 1);
                    ((DateTimePicker)f.Controls.Find("dt2", true)[0]).Value = new DateTime(2000, 1, 2);
                    // The shift bill number stays entered, but the date range no longer covers the
                    // sales, so every grid should come back empty.
                    Refresh(f);
                    empty = Rows(f);
                    f.Close();
                });
                win.Key(Keys.Insert);

                // lines, salesperson/day, cashier/day, shifts, payments, bills
                Assert.Equal(new[] { 5, 1, 1, 1, 2, 2 }, shown);
                Assert.Equal(new[] { bills[0] + ":现金:4.00", bills[1] + ":支付宝:9.00" }.OrderBy(s => s), pays);
                Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, empty);
            }
        }

        [Fact]
        public void SalesViewCountsABillsDiscountOnceAndLinesWithoutAPromotionType()
        {
            BeginShift();
            // This starts as one line of 2 x 2 (amount 4). The insert below adds a copy carrying a
            // 0.40 discount and a copy with a NULL promotion type, making 3 lines of 2 pieces. The
            // header becomes 12 with 0.40 off, so the grids should show 6 pieces and 0.40, not
            // 1.20, and not 4 pieces.
            int bill = Sale(1001, 2, 2m, 1, 11.6m, 11.6m);
            try
            {
                // two more lines: one with the bill's discount of 0.40, one saved without a promotion type (as a
                // whole return saves its lines)
                SqlParameterList p = new SqlParameterList();
                p.Add("@KInterID", SqlDbType.Int, bill);
                Assert.Equal("", DataHelperLocal.ExecuteSQL(@"
                    INSERT INTO Pr_PosMx(MInterID, mEntryNO, mFItemID, mFUnitID, mFQty, mFPrice, mFDiscount, mFDisAmount, mFActualPrice, mFAmount,
                        mFActualAmount, mFReduceAmount, mFPOSType, mFDataType, mFPromType)
                    SELECT MInterID, 2, mFItemID, mFUnitID, mFQty, mFPrice, mFDiscount, 0.4, 1.8, mFAmount, 3.6, 0, 1, 1, 0 FROM Pr_PosMx WHERE MInterID = @KInterID
                    INSERT INTO Pr_PosMx(MInterID, mEntryNO, mFItemID, mFUnitID, mFQty, mFPrice, mFDiscount, mFDisAmount, mFActualPrice, mFAmount,
                        mFActualAmount, mFReduceAmount, mFPOSType, mFDataType, mFPromType)
                    SELECT MInterID, 3, mFItemID, mFUnitID, mFQty, mFPrice, mFDiscount, 0, mFActualPrice, mFAmount, mFActualAmount, 0, 1, 1, NULL FROM Pr_PosMx WHERE MInterID = @KInterID AND mEntryNO = 1
                    UPDATE Pr_PosK SET PAmount = 12, PRealAmount = 11.6, PDisAmount = 0.4, PPayAmount = 11.6 WHERE KInterID = @KInterID", p.Get_List()));

                using (frmPosView view = new frmPosView())
                {
                    view.Show();
                    Put(view, "txtClassBillNo", SysVar.iClassBillNo);
                    Refresh(view);
                    // Takes the grid's single data row, reads the named columns from its bound
                    // DataRowView and converts each to decimal.
                    Func<string, string, decimal[]> row = (grid, columns) =>
                    {
                        DataRowView r = (DataRowView)((DataGridView)view.Controls.Find(grid, true)[0]).Rows.Cast<DataGridViewRow>().Single(x => !x.IsNewRow).DataBoundItem;
                        return columns.Split(',').Select(c => Convert.ToDecimal(r[c])).ToArray();
                    };
                    // salesperson/day, cashier/day, bills: 6 pieces, 0.40 off
                    Assert.Equal(new[] { 6m, 0.4m }, row("gridEmployee", "mFQty,FDisAmount"));
                    Assert.Equal(new[] { 6m, 0.4m }, row("gridHandler", "mFQty,FDisAmount"));
                    Assert.Equal(new[] { 6m, 0.4m }, row("gridPosBillList", "mFQty,FDisAmount"));
                }
            }
            finally
            {
                DeleteSales(bill);
            }
        }

        /// <summary>
        /// Looks up the non-public field on the object's base type, not its runtime type; a name
        /// that isn't found there leaves GetField null and the call throws.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().BaseType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void ExportedWorkbookReadsBackWithTheGridsRows()
        {
            BeginShift();
            // Cash bill: 2 x 2, 4 kept of 10 tendered. Split bill: 3 x 3 = 9, paid 5 with pay id 1
            // and 4 with pay id 9. That makes 2 bills and 3 payment rows, which the two LastRowNum
            // asserts check.
            int cash = Sale(1001, 2, 2m, 1, 4m, 10m);
            int split = Sale(1002, 3, 3m, 1, 5m, 5m, 9, 4m, 4m);
            // A unique temp path keeps runs apart; File.Delete in finally does not throw if the
            // export never wrote it.
            string file = Path.Combine(Path.GetTempPath(), "shift-" + Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                using (MessageBoxWatcher boxes = new MessageBoxWatcher())
                using (frmPosView view = new frmPosView())
                using (Timer save = new Timer())
                {
                    view.Show();
                    Put(view, "txtClassBillNo", SysVar.iClassBillNo);
                    Refresh(view);
                    // Mono's SaveFileDialog is a form of its own: the file name is typed into it and Save pressed
                    save.Interval = 300;
                    save.Tick += delegate
                    {
                        // The save dialog is found by its type's full name; its owner field holds
                        // the SaveFileDialog, whose name box and Save button are private.
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                        if (dialog == null) return;
                        save.Stop();
                        object saveFileDialog = dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                        Field<ComboBox>(saveFileDialog, "fileNameComboBox").Text = file;
                        Field<Button>(saveFileDialog, "openSaveButton").PerformClick();
                    };
                    save.Start();
                    // The export runs synchronously while the timer fills in the save dialog; the
                    // only message box expected is the success note.
                    SaleWindow.Raise(view.Controls.Find("button1", true)[0], "OnClick", EventArgs.Empty);
                    Assert.Equal(new[] { "|导出Excel成功！" }, boxes.Shown);

                    HSSFWorkbook book;
                    using (FileStream fs = File.OpenRead(file)) book = new HSSFWorkbook(fs);
                    string[] sheets = { "销售明细表", "营业员销售报表", "收银员销售报表", "收银员交班表", "付款方式明细", "会员充值明细", "单据列表" };
                    string[] grids = { "gridPos", "gridEmployee", "gridHandler", "gridClass", "gridPosPay", "gridVIPSpareJe", "gridPosBillList" };
                    Assert.Equal(sheets, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)));
                    for (int i = 0; i < sheets.Length; i++)
                    {
                        DataGridView grid = (DataGridView)view.Controls.Find(grids[i], true)[0];
                        NPOI.SS.UserModel.ISheet sheet = book.GetSheet(sheets[i]);
                        // LastRowNum is zero-based and row 0 holds the headers, so it equals the
                        // grid's row count when each grid row becomes one sheet row.
                        Assert.Equal(grid.Rows.Count, sheet.LastRowNum);
                        foreach (DataGridViewColumn col in grid.Columns)
                        {
                            // Headers sit in row 0 at the column's index; each non-null cell sits
                            // one row lower and is compared as a string, so every value is written
                            // as text.
                            Assert.Equal(col.HeaderText, sheet.GetRow(0).GetCell(col.Index).StringCellValue);
                            foreach (DataGridViewRow row in grid.Rows)
                                if (row.Cells[col.Index].Value != null)
                                    Assert.Equal(row.Cells[col.Index].Value.ToString(), sheet.GetRow(row.Index + 1).GetCell(col.Index).StringCellValue);
                        }
                    }
                    Assert.Equal(2, book.GetSheet("单据列表").LastRowNum);
                    Assert.Equal(3, book.GetSheet("付款方式明细").LastRowNum);
                }
            }
            finally
            {
                File.Delete(file);
                DeleteSales(cash, split);
            }
        }

        static DataRow HqBill(string billNo)
        {
            // Single requires head office to hold exactly one bill with that number; FLines counts
            // its lines with a subquery.
            return RmoWebService.GetPosDataTableBySql("select KInterID, FHeaQ_InterID, (select count(*) from Pr_PosMx where MInterID = k.KInterID) as FLines from Pr_PosK k where PBillNo = '" + billNo + "'").Rows.Cast<DataRow>().Single();
        }

        [Fact]
        public void ReUploadedBillReachesHeadOfficeAgain()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                string billNo = TwoSales(win)[0];
                // The first exchange uploads the bill; its head-office KInterID is kept so the
                // resend can be told apart.
                win.Exchange();
                int first = Convert.ToInt32(HqBill(billNo)["KInterID"]);

                // 更改上传标识 on the bill's line in the sales view, then the next exchange sends it again
                win.Answer<frmOther>(f => { Put(f, "txtKey", "1007"); f.DoOK(); });
                win.Answer<frmPosView>(f =>
                {
                    Put(f, "txtBillNo", billNo);
                    Refresh(f);
                    DataGridView grid = (DataGridView)f.Controls.Find("gridPos", true)[0];
                    // Raises a right-click on column 1 of row 0, then clicks the first item of the
                    // context menu; the queued OK confirms the re-upload prompt.
                    typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, 0, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)) });
                    ContextMenuStrip menu = (ContextMenuStrip)typeof(frmPosView).GetField("contextMenuStrip1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    menu.Items[0].PerformClick();
                    f.Close();
                });
                win.BoxAnswers.Enqueue(DialogResult.OK);
                win.Key(Keys.Insert);
                Assert.Contains("请问：|确定要重新上传本单数据吗?", win.Shown);
                SqlParameterList p = new SqlParameterList();
                p.Add("@PBillNo", SqlDbType.VarChar, 50, billNo);
                // After confirmation, the bill's upload flag is cleared, so the next exchange
                // sends it again.
                Assert.False(CommFunc.ConvertDBNullToBool(DataHelperLocal.GetDataTable("select K_UpBz from Pr_PosK where PBillNo = @PBillNo", p.Get_List()).Rows[0][0]));

                win.Exchange();
                DataRow hq = HqBill(billNo);
                // The resend gives head office a new KInterID, while HqBill's Single shows that
                // only one bill with that number remains there, with both lines of the two scans.
                Assert.NotEqual(first, Convert.ToInt32(hq["KInterID"]));
                Assert.Equal(2, Convert.ToInt32(hq["FLines"]));
                DataRow k = DataHelperLocal.GetDataTable("select KInterID, K_UpBz, FHeaQ_InterID from Pr_PosK where PBillNo = @PBillNo", p.Get_List()).Rows[0];
                Assert.True(CommFunc.ConvertDBNullToBool(k["K_UpBz"]));
                // The two sides point at each other: the till keeps head office's id, and head
                // office keeps the till's.
                Assert.Equal(hq["KInterID"], k["FHeaQ_InterID"]);
                Assert.Equal(k["KInterID"], hq["FHeaQ_InterID"]);
            }
        }

        [Fact]
        public void DataCheckMarksUploadedExactlyTheBillsHeadOfficeHolds()
        {
            BeginShift();
            int held = Sale(1001, 2, 2m, 1, 4m, 4m);
            // Head office receives only the first bill; the second is flagged uploaded with a
            // made-up head-office id, so the check has both kinds of mismatch to correct.
            int missing = Sale(1003, 1, 5.5m, 9, 5.5m, 5.5m);
            try
            {
                // head office holds the first bill only; the till's flags say the opposite
                SqlParameterList p = new SqlParameterList();
                p.Add("@KInterID", SqlDbType.Int, held);
                // Header, lines and payments are read into one DataSet, in that order, and pushed
                // to head office the way an upload sends a bill.
                DataSet ds = DataHelperLocal.GetDataSet(@"select * from Pr_PosK where KInterID = @KInterID select * from Pr_PosMx where MInterID = @KInterID
                    select * from Pr_PosPay where MInterID = @KInterID", p.Get_List());
                Assert.True(RmoWebService.SetPOSBillData(ds) > 0);
                // Found by "SH" + id, the bill number that Sale gives.
                int hqId = Convert.ToInt32(RmoWebService.GetPosDataTableBySql("select KInterID from Pr_PosK where PBillNo = 'SH" + held + "'").Rows[0][0]);
                Assert.Equal("", DataHelperLocal.ExecuteSQL("Update Pr_PosK set K_UpBz = 1, FHeaQ_InterID = 77 where KInterID = " + missing));

                using (MessageBoxWatcher boxes = new MessageBoxWatcher())
                using (frmPosView view = new frmPosView())
                {
                    view.Show();
                    Put(view, "txtClassBillNo", SysVar.iClassBillNo);
                    boxes.Answers.Enqueue(DialogResult.OK);
                    // The queued OK confirms the check; a second box then reports that it is done.
                    SaleWindow.Raise(view.Controls.Find("btn_checkbill", true)[0], "OnClick", EventArgs.Empty);
                    Assert.Equal(new[] { "请问：|确定要重新校验零售数据吗？", "|校验数据完成，请查看未上传数据！" }, boxes.Shown);
                }
                DataTable k = DataHelperLocal.GetDataTable("select KInterID, K_UpBz, FHeaQ_InterID from Pr_PosK where KInterID in (" + held + "," + missing + ") order by KInterID");
                // The held bill ends up flagged uploaded with head office's id, and the missing
                // bill ends up unflagged with id 0.
                Assert.Equal(new object[] { held, true, hqId }, new[] { k.Rows[0][0], CommFunc.ConvertDBNullToBool(k.Rows[0][1]), k.Rows[0][2] });
                Assert.Equal(new object[] { missing, false, 0 }, new[] { k.Rows[1][0], CommFunc.ConvertDBNullToBool(k.Rows[1][1]), k.Rows[1][2] });
            }
            finally
            {
                DeleteSales(held, missing);
            }
        }
    }
}
