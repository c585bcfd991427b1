using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// What the 企业数据 pane reads from the project.
    /// </summary>
    public static class QdMemberService
    {
        /// <summary>
        /// The user's edits kept so far.
        /// </summary>
        public static List<string> GetUserDos(XmItem qd, Document document)
        {
            return new List<string>(QdMemberHelper.Instance.UserDoList);
        }

        /// <summary>
        /// The bill of the application's active item, when it lies in the unit.
        /// </summary>
        public static XmItem GetActiveCxItem(Dwgc dwgc)
        {
            GlobalWorkspace workspace = Global.Workspace;
            XmItem item = workspace == null ? null : workspace.ActiveDocument;
            while (item != null && item.Parent is XmItem)
            {
                item = (XmItem)item.Parent;
            }
            return item != null && dwgc != null && item.GetParentDwgc() == dwgc ? item : null;
        }
    }
}
