using System.Windows.Forms;

namespace ControlLib
{
    /// <summary>Styled touch button.</summary>
    public class KsButton : Button
    {
        /// <summary>Caption drawn by the control (separate from Text).</summary>
        public string ButtonText { get; set; }
    }
}
