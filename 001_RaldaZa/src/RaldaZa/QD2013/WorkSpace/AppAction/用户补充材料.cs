/*
 * Lists the supplementary materials found on the item lines that ForEachXmItems hands over, in one
 * message box with one line per distinct code, name and spec. Without an open project, it says so
 * instead.
 */
using System.Windows.Forms;
using Microsoft.Win32;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 用户补充材料
    /// </summary>
    [CmdAttribute("用户补充材料")]
    public class 用户补充材料 : AppWorkspaceAction
    {
        /// <summary>
        /// Lists the supplementary materials (补充材料, 补充主材, ...: ClUtils.IsBcpLb) of the active
        /// project's lines, one a line with code, name, spec, unit and price.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            IDocumentWorkspace workspace = appWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
            {
                MessageBox.Show(appWorkspace.AsForm(), "没有打开的工程。", "用户补充材料");
                return;
            }
            var lines = new System.Collections.Generic.List<string>();
            // The key joins code, name and spec with '|'. HashSet.Add returns false for a repeat,
            // so a material on several lines is listed once, with the unit and price of its first
            // occurrence.
            var seen = new System.Collections.Generic.HashSet<string>();
            workspace.Document.ForEachXmItems(xmItem =>
            {
                if (xmItem.HLItems == null)
                    return;
                foreach (RaldaZa.QD2013.Model.HLItem hl in xmItem.HLItems)
                    if (RaldaZa.QD2013.Model.ClUtils.IsBcpLb(hl.LB) && seen.Add(hl.BH + "|" + hl.MC + "|" + hl.GG))
                        lines.Add(string.Join("  ", hl.BH, hl.MC, hl.GG, hl.DW, hl.DJ.ToString()));
            }, true, true);
            // An empty list shows the no-materials text instead of an empty box.
            MessageBox.Show(appWorkspace.AsForm(), lines.Count == 0 ? "工程中没有用户补充材料。" : string.Join("\n", lines), "用户补充材料");
        }

      
    }
}
