using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    [Cmd("设置字体")]
    sealed class SetFormFontSize : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            new SetForm((item, fontJson) =>
            {
                // The settings are saved before any form is reloaded.
                var info = atom.jsonJsonConvertFunc<SettingInfo>(fontJson);
                SettingsFile.SaveObject(info, SettingsFile.FontFile);
                // Only forms deriving from BaseForm are reloaded. Other open forms keep their
                // current font.
                Application.OpenForms.Do(form =>
                {
                    var baseForm = form as BaseForm;
                    if (baseForm != null)
                    {
                        baseForm.Reload(item, info.Font);
                    }
                });
            });
        }
    }
}
