using System;
using System.Windows.Forms;

namespace Loading
{
    /// <summary>Start-up splash form shown while the DB connection is checked.</summary>
    public class frm_flash : Form
    {
        /// <summary>message = status text to show ("" at start-up).</summary>
        public frm_flash(string message) => throw new NotImplementedException();
    }
}
