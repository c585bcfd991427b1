/*
 * Marks a sealed AppWorkspaceAction with the command name 设置字体 through Cmd.
 */
using System.Windows.Forms;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013;
using RaldaZa.QD2013.UserControls.FontSetting;

namespace FontCommands
{
    [Cmd("设置字体")]
    internal sealed class FontSettingsCommand : AppWorkspaceAction
    {
    }
}
