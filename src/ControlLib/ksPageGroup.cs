/*
 * Pages a DataTable as a grid of KsButton controls, one per row. BindItem and the paging methods
 * set the current page and call ShowPage, which disposes the existing buttons and builds those for
 * that page. A resize rebuilds them too, since childBtnSize and the control size decide how many
 * fit per page. A click passes the row's first-column value and Flag to ItemClick on the
 * containing BaseForm.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BaseLib;

namespace ControlLib
{
    /// <summary>
    /// 分页的功能块按钮组：DataSource 每行一个按钮，第一列为编号，名称列（以 mc 结尾的列）为按钮文字，
    /// 有 lsj 列时在名称下加零售价；点击按钮调用所在窗体的 ItemClick(编号, Flag)
    /// </summary>
    public class ksPageGroup : UserControl
    {
        private int m_iPage = 0;                  //当前页，从 0 开始

        /// <summary>
        /// 按钮数据
        /// </summary>
        public DataTable DataSource { get; set; }

        /// <summary>
        /// 点击时传给 ItemClick 的标志（0 大类，1 小类，2 商品）
        /// </summary>
        public int Flag { get; set; }

        /// <summary>
        /// 每个按钮的大小
        /// </summary>
        public Size childBtnSize { get; set; } = new Size(94, 60);

        /// <summary>
        /// 按 DataSource 重建按钮，显示第一页
        /// </summary>
        public void BindItem()
        {
            m_iPage = 0;
            ShowPage();
        }

        /// <summary>
        /// 首页
        /// </summary>
        public void FirstPage()
        {
            m_iPage = 0;
            ShowPage();
        }

        /// <summary>
        /// 上一页
        /// </summary>
        public void PrePage()
        {
            if (m_iPage > 0) m_iPage--;
            ShowPage();
        }

        /// <summary>
        /// 下一页
        /// </summary>
        public void NextPage()
        {
            // PageCount is at least 1, so with no data the page stays 0.
            if (m_iPage < PageCount() - 1) m_iPage++;
            ShowPage();
        }

        /// <summary>
        /// 末页
        /// </summary>
        public void EndPage()
        {
            m_iPage = PageCount() - 1;
            ShowPage();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (DataSource != null) ShowPage();
        }

        //每行、每列能放的按钮数
        private int Cols()
        {
            // Both counts are at least 1 and the divisor is never zero, so a tiny control still
            // shows one button per page.
            return Math.Max(1, this.ClientSize.Width / Math.Max(1, childBtnSize.Width));
        }

        private int Rows()
        {
            return Math.Max(1, this.ClientSize.Height / Math.Max(1, childBtnSize.Height));
        }

        private int PageCount()
        {
            int iCount = DataSource == null ? 0 : DataSource.Rows.Count;
            int iSize = Cols() * Rows();
            // Ceiling division: 23 rows on a 300 by 130 control with 94 by 60 buttons gives 3
            // columns and 2 rows, so 6 per page. That makes (23 + 5) / 6 = 4 pages, the last
            // showing rows 18 to 22. No rows still counts as one page.
            return Math.Max(1, (iCount + iSize - 1) / iSize);
        }

        private void ShowPage()
        {
            this.SuspendLayout();
            // Buttons are disposed as well as removed, so their handles are freed on every page
            // change.
            while (this.Controls.Count > 0)
            {
                Control c = this.Controls[0];
                this.Controls.RemoveAt(0);
                c.Dispose();
            }
            if (DataSource != null && DataSource.Columns.Count > 0)
            {
                // A resize that enlarges pages can leave the current page beyond the last one, so
                // it is pulled back.
                if (m_iPage > PageCount() - 1) m_iPage = PageCount() - 1;
                // Button text comes from the first column whose name ends in "mc", otherwise the
                // second column, or the only one.
                DataColumn colName = DataSource.Columns[DataSource.Columns.Count > 1 ? 1 : 0];
                foreach (DataColumn col in DataSource.Columns)
                {
                    if (col.ColumnName.EndsWith("mc", StringComparison.OrdinalIgnoreCase))
                    {
                        colName = col;
                        break;
                    }
                }
                DataColumn colPrice = DataSource.Columns.Contains("lsj") ? DataSource.Columns["lsj"] : null;
                int iCols = Cols();
                int iSize = iCols * Rows();
                int iStart = m_iPage * iSize;
                for (int i = iStart; i < DataSource.Rows.Count && i < iStart + iSize; i++)
                {
                    DataRow dr = DataSource.Rows[i];
                    KsButton btn = new KsButton();
                    btn.Size = childBtnSize;
                    // Buttons fill row by row: the seventh on a 3-column page goes to column 0,
                    // row 2.
                    btn.Location = new Point((i - iStart) % iCols * childBtnSize.Width, (i - iStart) / iCols * childBtnSize.Height);
                    btn.BackColor = Color.FromArgb(250, 250, 250);
                    btn.Tag = Convert.ToString(dr[0]);
                    string sText = Convert.ToString(dr[colName]);
                    // A null price is left off; otherwise it goes on a second line with two
                    // decimals, e.g. 3.5 as ￥3.50.
                    if (colPrice != null && dr[colPrice] != DBNull.Value)
                        sText = sText + "\r\n￥" + Convert.ToDecimal(dr[colPrice]).ToString("0.00");
                    btn.ButtonText = sText;
                    btn.Click += Item_Click;
                    this.Controls.Add(btn);
                }
            }
            this.ResumeLayout();
        }

        private void Item_Click(object sender, EventArgs e)
        {
            BaseForm frm = this.FindForm() as BaseForm;
            if (frm != null)
                frm.ItemClick((string)((Control)sender).Tag, Flag);
        }
    }
}
