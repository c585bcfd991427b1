/*
 * Declares a form with a template combo box, a catalog tree and OK/Cancel buttons, a name-to-node
 * lookup and a public node list. TemplateItem pairs a shown text with a value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class CatalogTemplateFrm : Form
    {
        private Dictionary<string, TreeNode> templateNodes;
        /// <summary>
        /// Public and never initialized here, so it is null until something assigns it.
        /// </summary>
        public List<TreeNode> checkNodes;
        private IContainer components;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox tsCbxMb;
        private Panel panel2;
        private TreeView tvCatalog;
        private Panel panel3;
        private Button btnCancel;
        private Button btnOk;

        public class TemplateItem
        {
            private string itemText;
            private string itemValue;

            public string Text
            {
                get => itemText;
                set => itemText = value;
            }

            public string Value
            {
                get => itemValue;
                set => itemValue = value;
            }
        }
    }
}
