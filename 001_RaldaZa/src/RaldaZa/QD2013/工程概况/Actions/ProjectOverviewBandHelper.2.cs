/*
 * Keeps project-overview helper state in static fields: a parsed document, a tree view, a tree
 * list and a public workspace. Because they are static, every caller shares one copy for the life
 * of the process. A value set by one user is seen by all others.
 */
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraTreeList.Nodes;

using RaldaZa.Framework.Common;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Excel.Main;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.XmProperty;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.TemplateCenter.SubItems;
using RaldaZa.QD2013.基础单价;
using RaldaZa.QD2013.工作特征;
using RaldaZa.QD2013.工程概况.Common;

namespace RaldaZa.QD2013.工程概况.Actions {
    /// <summary>
    /// 项目总览帮助类
    /// </summary>
    public partial class ProjectOverviewBandHelper {
        private static RaldaZa.QD2013.Model.Document parseDocument;
        private static TreeView tv;
        private static RaldaZa.UIControl.cxTreeList tl;

        /// <summary>
        /// 工作区对象
        /// </summary>
        public static IDocumentWorkspace Workspace;
    }
}
