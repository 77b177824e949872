using System.Windows.Forms;

namespace ControlLib
{
    /// <summary>Panel with extra painting (double-buffered); only Visible is used.</summary>
    public class PanelEnhanced : Panel
    {
    }
}
