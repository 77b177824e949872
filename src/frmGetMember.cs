using System;
using System.Windows.Forms;
using BaseLib;
using Model;

namespace POS
{
    /// <summary>Member lookup dialog.</summary>
    public class frmGetMember : BaseForm
    {
        /// <summary>key = initial search text ("").</summary>
        public frmGetMember(string key) => throw new NotImplementedException();
        /// <summary>Selected member id as text.</summary>
        public TextBox txtResult;
        /// <summary>Selected member.</summary>
        public CoreCmsUser member;
    }
}
