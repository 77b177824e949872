

namespace POS
{
    /// <summary>File downloader (auto-update); only instantiated into the never-read field SysVar.dlf. Must be a type visible from namespace POS (see file header).</summary>
    public class DownLoadFile
    {
    }
}
