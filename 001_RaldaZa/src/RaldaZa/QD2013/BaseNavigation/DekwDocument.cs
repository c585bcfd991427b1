/*
 * Takes a snapshot of a project's numbered, undeleted items as DekwDataRow values when it is
 * built, so later changes to the project need a new instance.
 */
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 一个工程中套用了定额编号的项目，每个连同它在工程中的用量
    /// </summary>
    public class DekwDocument
    {
        public DekwDocument(Document document)
        {
            this.Document = document;
            // A null document gives an empty list instead of null, so ChildCount reads 0 instead
            // of failing.
            this.ChildItems = document == null
                ? new List<DekwDataRow>()
                : document.Children.SelectMany(x => x.AllItems()).Where(x => !x.Deleted && !string.IsNullOrEmpty(x.BH))
                    .Select(DekwDataRow.FromItem).ToList();
        }

        public Document Document { get; private set; }

        /// <summary>
        /// 程序中活动的工程（没有时为 null）
        /// </summary>
        public static Document ActiveProject
        {
            get
            {
                // Null when there is no application workspace or no active document workspace.
                IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
                return workspace == null ? null : workspace.Document;
            }
        }

        public List<DekwDataRow> ChildItems { get; private set; }

        public int ChildCount
        {
            get { return this.ChildItems.Count; }
        }
    }
}
