/*
 * Declares the fields of a form built around a checkable catalog tree: a workspace, a list of
 * mementos, seven DevExpress check boxes, two group boxes, a panel, two buttons, and the
 * tvCatalogs tree with its image list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

using Newtonsoft.Json;
using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;
using DevExpress.XtraEditors;

using RaldaZa.Framework.UIBase.DevEx17_2;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// 这种窗体是带打钩的菜单树窗体
    /// </summary>
    public class 应用于其他工程窗体 : Form
    {
        private IDocumentWorkspace workspace;
        private List<IMemento> mementos;

        /// <summary>
        /// This auto-property has its own storage, separate from the private workspace field above.
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get;
            set;
        }

        private IContainer components = null;
        private GroupBox groupBox1;
        private CheckEdit checkEdit1;
        private CheckEdit checkEdit2;
        private CheckEdit checkEdit3;
        private CheckEdit checkEdit4;
        private CheckEdit checkEdit5;
        private CheckEdit checkEdit6;
        private Panel panel1;
        private GroupBox groupBox2;
        private Button button1;
        private Button button2;
        /// <summary>
        /// tvCatalogs is public, so code outside the form can reach the tree directly; imgList1 is
        /// public for the same reason.
        /// </summary>
        public RaldaZa.Framework.UIBase.cxTreeView tvCatalogs;
        private CheckEdit checkEdit7;
        public ImageList imgList1;

    }
}
