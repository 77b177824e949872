/*
 * Base form that rebinds each DataGridView fed by a BindingSource when it loads, and makes each
 * BindingSource field move to a newly added row. After the form is first shown it calls
 * FormShowed. KsKeyBoard calls DoOK and ksPageGroup calls ItemClick on the form that holds them,
 * and subclasses override those hooks.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace BaseLib
{
    /// <summary>
    /// 所有窗体的基类：窗体显示后调用 FormShowed，确定操作 DoOK（回车、屏幕键盘的确定键），功能块按钮点击 ItemClick
    /// </summary>
    public class BaseForm : Form
    {
        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so Load event handlers already see the rebound grids.
            BindAsDotNet(this);
            base.OnLoad(e);
        }

        /// <summary>
        /// 在 Mono 下按 .NET 的方式绑定：DataGridView 只在设置 DataSource 时对应列，BindingSource 换数据后重新绑定；
        /// BindingSource.AddNew 后当前项移到新增项（EndEdit 提交的是当前项）
        /// </summary>
        private void BindAsDotNet(Control parent)
        {
            foreach (Control ctl in parent.Controls)
            {
                DataGridView grid = ctl as DataGridView;
                BindingSource bs = grid == null ? null : grid.DataSource as BindingSource;
                if (bs != null)
                {
                    // Clearing and resetting DataSource makes the grid build its columns again
                    // from the current data; the handler repeats this each time the source's data
                    // is replaced.
                    if (bs.DataSource != null) { grid.DataSource = null; grid.DataSource = bs; }
                    bs.DataSourceChanged += delegate { grid.DataSource = null; grid.DataSource = bs; };
                }
                BindAsDotNet(ctl);
            }
            // Scanning the fields happens once, at the top of the recursion.
            if (parent != this) return;
            foreach (FieldInfo fi in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Only fields declared exactly as BindingSource are hooked; private fields are
                // found too.
                BindingSource bs = fi.FieldType == typeof(BindingSource) ? fi.GetValue(this) as BindingSource : null;
                if (bs == null) continue;
                bool bAdding = false;
                bs.AddingNew += delegate { bAdding = true; };
                bs.ListChanged += delegate (object sender, ListChangedEventArgs e)
                {
                    // The flag limits the jump to items created through AddNew, not items added
                    // straight to the list.
                    if (!bAdding || e.ListChangedType != ListChangedType.ItemAdded) return;
                    bAdding = false;
                    bs.Position = e.NewIndex;
                };
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Called after base.OnShown, so Shown event handlers run before the FormShowed
            // override.
            FormShowed(this, e);
        }

        /// <summary>
        /// 窗体第一次显示后执行
        /// </summary>
        protected virtual void FormShowed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 确定
        /// </summary>
        public virtual void DoOK()
        {
        }

        /// <summary>
        /// 窗体上的 ksPageGroup 按钮点击：sID 为该行编号，iFlag 为该组的 Flag
        /// </summary>
        public virtual void ItemClick(string sID, int iFlag)
        {
        }
    }
}
