using System;
using System.Windows.Forms;

namespace BaseLib
{
    /// <summary>Common base of all POS forms (every form in src/ derives from it).</summary>
    public class BaseForm : Form
    {
        /// <summary>Hook run after the form is first shown (Shown event); overrides call base then set focus / load data.</summary>
        protected virtual void FormShowed(object sender, EventArgs e) { }
        /// <summary>"Confirm" action (Enter key / OK button); dialogs override it and also call it directly.</summary>
        public virtual void DoOK() { }
        /// <summary>Callback raised by a ksPageGroup on this form when one of its buttons is clicked: sID = row id, iFlag = the group's Flag.</summary>
        public virtual void ItemClick(string sID, int iFlag) { }
    }
}
