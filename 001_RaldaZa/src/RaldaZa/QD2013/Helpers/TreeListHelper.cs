using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Helpers
{
    /// <summary>
    /// What the batch ration replacement (批量替换定额子目) asks of the project: the rations of a 分项工程 and a
    /// recalculation after a change.
    /// </summary>
    public static class TreeListHelper
    {
        /// <summary>
        /// Recalculates the active project (the names say which list, bill library and ration library the change
        /// came from; the whole project is calculated again).
        /// </summary>
        public static void recalculate(string listName, string qdLibrary, string deLibrary)
        {
            var workspace = MainFormDW.ActiveXmDW as DocumentWorkspace;
            if (workspace != null)
                workspace.CalcProject(true);
        }

        /// <summary>
        /// The rations of the 分项工程 (each row with a parent row), as XML views; each ration is added to list.
        /// </summary>
        public static IEnumerable<XElement> FindRationLeafElementsX(Fxgc fxgc, IDocumentWorkspace workspace, List<XmItem> list)
        {
            var result = new List<XElement>();
            if (fxgc == null)
                return result;
            foreach (XmItem xm in fxgc.GetXmItems(XmListType.All, true).Where(x => x.ParentXm != null))
            {
                list.Add(xm);
                result.Add(new XmItemElement(xm));
            }
            return result;
        }
    }
}
