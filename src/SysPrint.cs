/*
 * Prints receipts, mall orders and shift reports from report templates, and pulses the cash
 * drawer. Each print method gets a DataTable and passes it to A_PrintReport. The receipt data
 * comes from a local stored procedure, mall orders from a headquarters query, and the shift report
 * from the caller. A_PrintReport loads the template, sets the store name and reprint text, then
 * prints. Print methods catch their errors and show a message box instead of throwing.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using grproLib;

namespace POS
{
    /// <summary>
    /// 小票打印、商城订单打印、钱箱
    /// </summary>
    public class SysPrint
    {
        //打印零售小票（一份，份数 iFBillPrintPcs 由结账处循环调用），bOpenCashBox 同时打开钱箱
        public void setPrinDataPos(string billNo, bool bOpenCashBox)
        {
            try
            {
                SqlParameterList sqlParams = new SqlParameterList();
                sqlParams.Add("@hBillNo", SqlDbType.VarChar, 50, billNo);
                DataTable dt = DataHelperLocal.GetDataTable("Exec pr_GetPOSPrinData @hBillNo", sqlParams.Get_List());
                if (dt.Rows.Count > 0)
                {
                    // With no rows nothing prints and no message is shown.
                    A_PrintReport("PosBill.txt", dt, "");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印小票失败：" + ex.Message, "提示");
            }

            // This sits outside the try, so the drawer still opens when printing fails.
            if (bOpenCashBox) OpenCashbox();
        }

        //打开钱箱：向钱箱端口发送 ESC p 0 25 250（MoneyBoxOut 为 0 时没有钱箱）
        public void OpenCashbox()
        {
            if (SysVar.iCashBoxID == 0) return;
            byte[] bCommand = { 27, 112, 0, 25, 250 };
            try
            {
                // 本机没有并口/串口设备：端口写作打印池目录下同名的设备文件
                string sPath = Application.StartupPath + "\\Spool\\";
                Directory.CreateDirectory(sPath);
                // Append creates the file if it is missing and adds each pulse at the end instead
                // of overwriting.
                using (FileStream fs = new FileStream(sPath + SysVar.sCashBoxPort, FileMode.Append, FileAccess.Write))
                {
                    fs.Write(bCommand, 0, bCommand.Length);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("打开钱箱失败：" + ex.Message, "提示");
            }
        }

        //打印商城订单（数据在总部），reprint 为重打
        public void PrintMallBill(int kInterId, bool reprint)
        {
            string sql = @"SELECT a.KInterID, a.FBillNo, a.FDate, a.FAmount, p.FName AS FPayName, b.FAmount AS FPayAmount
                   FROM dbo.t_Mall_BillMaster AS a INNER JOIN
                   dbo.t_Mall_BillPayment AS b ON a.KInterID = b.MInterID INNER JOIN
                   dbo.t_Mall_Payment as p ON b.FPayID = p.FItemID
                   WHERE a.KInterID = {0} Order by b.MEntryID";
            // kInterId is an int, so only digits enter the query.
            sql = string.Format(sql, kInterId);
            try
            {
                DataTable dt = RmoWebService.GetPosDataTableBySql(sql);
                // A null or empty result returns without printing or any message.
                if (dt == null || dt.Rows.Count == 0) return;
                A_PrintReport("MallBill.txt", dt, reprint ? "（重打）" : "");
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印商城订单失败：" + ex.Message, "提示");
            }
        }

        //打印交班报表（按付款方式汇总），reprint 为重打
        public void setPrinDataClass(DataTable dt, bool reprint)
        {
            try
            {
                A_PrintReport("PosClass.txt", dt, reprint ? "（重打）" : "");
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印交班报表失败：" + ex.Message, "提示");
            }
        }

        //按模板（Report 目录）打印数据
        private void A_PrintReport(string sReportFile, DataTable dt, string sReprint)
        {
            GridppReport Report = new GridppReport();
            // A missing template shows its own message and returns normally, so the caller's catch
            // shows nothing more.
            if (!Report.LoadFromFile(Application.StartupPath + "\\Report\\" + sReportFile))
            {
                MessageBox.Show("打印模板不存在：Report\\" + sReportFile, "提示");
                return;
            }
            Report.ParameterByName("FStoreName").AsString = SysVar.storeName;
            Report.ParameterByName("FReprint").AsString = sReprint;
            DataSet ds = new DataSet();
            // A copy is added because a DataTable can belong to only one DataSet, and the caller's
            // table may already be in one.
            ds.Tables.Add(dt.Copy());
            Report.LoadDataFromXML(ds.GetXml());
            Report.Print(false);
        }
    }
}
