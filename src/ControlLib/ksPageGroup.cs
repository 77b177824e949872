using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLib
{
    /// <summary>Paged grid of buttons bound to a DataTable; clicks call the owning BaseForm.ItemClick(id, Flag).</summary>
    public class ksPageGroup : UserControl
    {
        /// <summary>Rows to show as buttons (category / sub-category / goods tables).</summary>
        public DataTable DataSource { get; set; }
        /// <summary>Passed back as iFlag to ItemClick (0 category, 1 sub-category, 2 goods).</summary>
        public int Flag { get; set; }
        /// <summary>Size of each generated button (e.g. 94x60).</summary>
        public Size childBtnSize { get; set; }
        /// <summary>(Re)creates the buttons from DataSource.</summary>
        public void BindItem() => throw new NotImplementedException();
        /// <summary>Shows the first page of buttons.</summary>
        public void FirstPage() => throw new NotImplementedException();
        /// <summary>Shows the previous page.</summary>
        public void PrePage() => throw new NotImplementedException();
        /// <summary>Shows the next page.</summary>
        public void NextPage() => throw new NotImplementedException();
        /// <summary>Shows the last page.</summary>
        public void EndPage() => throw new NotImplementedException();
    }
}
