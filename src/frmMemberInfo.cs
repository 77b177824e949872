using BaseLib;

namespace POS
{
    /// <summary>Member registration / detail form (opened from frmSelMember.btnSave).</summary>
    public class frmMemberInfo : BaseForm { }
}
