using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.WorkSpace.输入设置
{
    /// <summary>
    /// 控制价 (toolbar): shows the control-price settings (控制价设置窗体) kept as setting items
    /// in SystemData/SystemConfig/Kzjsz.xml beside the program.
    /// </summary>
    [Cmd("btnShowKzj")]
    public sealed class KzjszAction : AppWorkspaceAction
    {
        /// <summary>
        /// The control-price settings file: one item element (Name, Value) per setting.
        /// </summary>
        public static string SettingsFile
        {
            get { return Path.Combine(Application.StartupPath, "SystemData", "SystemConfig", "Kzjsz.xml"); }
        }

        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            IEnumerable<CfgItem> items = File.Exists(SettingsFile)
                ? XDocument.Load(SettingsFile).Root.Elements(Constant.CFG_ITEM).Select(e => new CfgItem(e)).ToList()
                : new List<CfgItem>();
            using (var form = new 控制价设置窗体())
            {
                form.Text = "控制价设置";
                form.Init(items);
                form.ShowDialog(appWorkspace.AsForm());
            }
        }
    }
}
