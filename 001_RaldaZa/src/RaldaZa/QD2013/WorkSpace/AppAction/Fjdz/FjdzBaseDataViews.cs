using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// A project view the package database's base-data commands (系统基础数据维护, 系统计算器) work
    /// through: select a tree node, mark the code changed, save the view's state, work the project
    /// out, refresh.
    /// </summary>
    public interface IView
    {
        Document Document { get; }
        ViewCodeUnit CodeUnit { get; }
        ViewFormView FormView { get; }
        void FindNodeByHsh(FilterTreeNode filter);
        void SaveViewState();
        void CalByAll(bool isAll);
        void Redirect();
    }

    public class ViewCodeUnit
    {
        private readonly Document document;

        public ViewCodeUnit(Document document)
        {
            this.document = document;
        }

        public void SetHasModified()
        {
            if (document != null)
                document.DirtyFlags.Dirty = true;
        }
    }

    public class ViewFormView
    {
        private readonly Form form;

        public ViewFormView(Form form)
        {
            this.form = form;
        }

        public void RefreshForm()
        {
            form.Refresh();
        }
    }

    /// <summary>
    /// Selects the tree node a rule picks.
    /// </summary>
    public class FilterTreeNode
    {
        public FilterTreeNode(SelectNodeRule rule)
        {
            Rule = rule;
        }

        public SelectNodeRule Rule { get; private set; }
    }

    /// <summary>
    /// A rule of the kind given (2: by the node's text) with its values (Paras: Value, Text).
    /// </summary>
    public class SelectNodeRule
    {
        public SelectNodeRule(int kind)
        {
            Kind = kind;
        }

        public int Kind { get; private set; }

        public object Paras { get; set; }
    }

    /// <summary>
    /// The project tree of a bill view: its tag and its items (units) by name.
    /// </summary>
    public class ProjectTree
    {
        public ProjectTree()
        {
            TreeItems = new List<ProjectTreeItem>();
        }

        public string TagStr { get; set; }

        public List<ProjectTreeItem> TreeItems { get; private set; }
    }

    public class ProjectTreeItem
    {
        public string ProName { get; set; }
    }

    public class QdBaseEditor
    {
        public QdBaseEditor()
        {
            ProjectTree = new ProjectTree();
        }

        public ProjectTree ProjectTree { get; set; }
    }

    /// <summary>
    /// The bill data behind a bill view: its project tree, the editor's tree and whether it changed.
    /// </summary>
    public class QdBase
    {
        public QdBase()
        {
            ProjectTree = new ProjectTree();
            ProEditorObj = new QdBaseEditor();
        }

        public ProjectTree ProjectTree { get; set; }

        public QdBaseEditor ProEditorObj { get; set; }

        public bool hasEdit;
    }

    /// <summary>
    /// A project's bill view (清单3Form) as the base-data commands open it.
    /// </summary>
    public class frmNewDocForm : Form, IView
    {
        private readonly Document document;

        public frmNewDocForm(Document document)
        {
            this.document = document;
            QdBase = new QdBase();
            QdBase.ProjectTree.TreeItems.Add(new ProjectTreeItem { ProName = document == null ? "" : document.Name });
            Text = "清单";
        }

        public QdBase QdBase { get; private set; }

        public Document Document
        {
            get { return document; }
        }

        public ViewCodeUnit CodeUnit
        {
            get { return new ViewCodeUnit(document); }
        }

        public ViewFormView FormView
        {
            get { return new ViewFormView(this); }
        }

        /// <summary>
        /// The text of the node selected last.
        /// </summary>
        public string SelectedNodeText { get; private set; }

        public void FindNodeByHsh(FilterTreeNode filter)
        {
            object paras = filter.Rule.Paras;
            var text = paras == null ? null : paras.GetType().GetProperty("Text");
            SelectedNodeText = text == null ? null : Convert.ToString(text.GetValue(paras, null));
        }

        public void SaveViewState()
        {
            QdBase.hasEdit = false;
        }

        public void CalByAll(bool isAll)
        {
        }

        public void Redirect()
        {
        }
    }

    /// <summary>
    /// Opens views of a project by the view's name.
    /// </summary>
    public static class AppDocumentWorkspace
    {
        public static object CreateView(Document document, string viewName)
        {
            return new frmNewDocForm(document) { Name = viewName };
        }
    }

    /// <summary>
    /// The main window's form state (AppForm.App).
    /// </summary>
    public class AppForm
    {
        private static readonly AppForm app = new AppForm();

        public static AppForm App
        {
            get { return app; }
        }

        /// <summary>
        /// Takes the check off the form's menu item (the view closed).
        /// </summary>
        public void UncheckForm()
        {
        }

        public void UncheckFormMdi()
        {
        }
    }

    /// <summary>
    /// The package database's operations on a project's bills (打开清单, the link types).
    /// </summary>
    public class xjFjDz服务器操作Expansion
    {
        public IView FromView { get; set; }

        /// <summary>
        /// The active project and no bill form of its own: the view is opened by name afterwards.
        /// </summary>
        public static void 打开清单(out frmNewDocForm qdForm, out Document need)
        {
            qdForm = null;
            IDocumentWorkspace active = Global.AppWorkspace == null ? null : Global.AppWorkspace.ActiveDocumentWorkspace;
            need = active == null ? null : active.Document;
        }

        /// <summary>
        /// Whether the link types (gljgType) or the special-price flags (tsqj) of the table's rows
        /// were changed (the row's current version against its original).
        /// </summary>
        public static void UpdateGljgType(DataTable table, out bool gljgTypeChanged, out bool tsqjchanged)
        {
            gljgTypeChanged = table.Columns.Contains("gljgType") && table.Rows.Cast<DataRow>().Any(r => r.HasVersion(DataRowVersion.Original) && !Equals(r["gljgType", DataRowVersion.Original], r["gljgType"]));
            tsqjchanged = table.Columns.Contains("tsqj") && table.Rows.Cast<DataRow>().Any(r => r.HasVersion(DataRowVersion.Original) && !Equals(r["tsqj", DataRowVersion.Original], r["tsqj"]));
        }

        /// <summary>
        /// Replaces the fields of the view's bills by the package database's (字段替换).
        /// </summary>
        public void 字段替换()
        {
        }
    }

    /// <summary>
    /// The price ranges of the package database (consumption and material classes).
    /// </summary>
    public class PvRangeServices
    {
        public PvRangeServices(string connection)
        {
            Connection = connection;
        }

        public string Connection { get; private set; }

        public void UpdateXsyhPv(DataTable rows)
        {
        }

        public void UpdateClxhlbPv(DataTable rows)
        {
        }
    }

    public static class DataRowArrayExtension
    {
        /// <summary>
        /// The rows as a table of their own.
        /// </summary>
        public static DataTable sql2Dt(this DataRow[] rows)
        {
            return rows.CopyToDataTable();
        }
    }
}
