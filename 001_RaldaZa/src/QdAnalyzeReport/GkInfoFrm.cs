/*
 * A WinForms form holding a panel, a category TreeView, a cxSplitter and a three-column
 * cxTreeList, along with an IDocumentWorkspace and an Action<GkXm>.
 */
using DevExpress.XtraTreeList.Columns;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Common;
using RaldaZa.UIControl;
using System.Xml.Linq;

namespace QdAnalyzeReport
{
    public class GkInfoFrm : Form
    {
        private IDocumentWorkspace workspace;
        private Action<GkXm> onItemSelected;
        private IContainer components;
        /// <summary>
        /// Being static readonly, templateElement is shared by every GkInfoFrm and can be assigned
        /// only by the type's static initialization.
        /// </summary>
        private static readonly XElement templateElement;
        private Panel mainPanel;
        private TreeView categoryTreeView;
        private cxSplitter splitter;
        private cxTreeList itemTreeList;
        private TreeListColumn column1;
        private TreeListColumn column2;
        private TreeListColumn column3;
    }
}
