/*
 * Declares two delegate types in the main window's partial class: one carries a member name,
 * amount, integral value and bill state, and the other a single text string.
 */
namespace POS
{
    using BaseLib;
    using ControlLib;
    using LitJson;
    using Loading;
    using Model;
    using System.IO.Ports;
    using System.Runtime.Serialization.Json;
    using System.Windows.Forms;

    public partial class frmMainWin : BaseForm
    {
        public delegate void SetMemberCustDisp(string sMemberName, decimal dAmount, decimal dIntegral, int sBillState);

        private delegate void SetTextCallback(string text);
    }
}
