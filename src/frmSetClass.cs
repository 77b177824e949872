using System;
using BaseLib;

namespace POS
{
    /// <summary>Shift hand-over (班结) dialog.</summary>
    public class frmSetClass : BaseForm
    {
        /// <summary>Loads the shift summary of classId.</summary>
        public void BindData(string classId) => throw new NotImplementedException();
    }
}
