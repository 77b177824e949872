using System.Windows.Forms;

namespace ControlLib
{
    /// <summary>On-screen numeric keyboard that types into InputControl.</summary>
    public class KsKeyBoard : UserControl
    {
        /// <summary>Target control of the key presses (a TextBox, or null).</summary>
        public Control InputControl { get; set; }
    }
}
