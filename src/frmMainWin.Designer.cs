using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BaseLib;
using Model;

namespace POS
{
    /// <summary>Members of frmMainWin that belong to the missing frmMainWin.Designer.cs.</summary>
    public partial class frmMainWin
    {
        /// <summary>Designer-generated: creates and lays out all controls declared in frmMainWin.cs.</summary>
        private void InitializeComponent() => throw new NotImplementedException();
    }
}
