using System.Windows.Forms;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Bound to this command key; the class name differs from the file name, so search by the key.
    /// </summary>
    [CmdAttribute("工程.更新默认计算规则")]
    public class UpdateJsGz : AppWorkspaceAction
    {
      

    }
}
