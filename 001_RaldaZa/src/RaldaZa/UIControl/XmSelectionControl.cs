/*
 * Shows a drop-down list of every XmSelectionType value and keeps the chosen value in an
 * XmSelector. Init must run first: it fills the list under _fillLock, so that selecting the
 * selector's current type neither writes back nor raises events. After that, picks from the list
 * or from the optional context menu of EnableMenu all go through one SelectedIndexChanged handler.
 * That handler updates the selector and raises SectionChange, then XmChanged. The 选择之 property
 * reads and writes the selector directly, bypassing both the list and the events.
 */
using System;
using System.Windows.Forms;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 项目范围选择控件: 在对话框中选择操作的工程项目范围(整个工程/当前单项/当前单位/...).
    /// The chosen scope is written to the XmSelector it works on; SectionChange and XmChanged are
    /// raised after each change.
    /// </summary>
    public class XmSelectionControl : UserControl
    {
        private readonly ComboBox cboScope;
        private readonly ContextMenuStrip menuScope;
        private XmSelector _selector;
        /// <summary>
        /// A counter rather than a flag, so nested fills stay muted until the outermost one ends;
        /// the handler ignores changes while it is above 0.
        /// </summary>
        private int _fillLock;

        /// <summary>
        /// 节点图标, also used by the hosting forms' tree lists.
        /// </summary>
        public ImageList imageList1;

        /// <summary>
        /// 选择范围改变
        /// </summary>
        public event EventHandler SectionChange;

        /// <summary>
        /// 选择项目改变
        /// </summary>
        public event EventHandler XmChanged;

        public XmSelectionControl()
        {
            this.imageList1 = new ImageList();
            this.cboScope = new ComboBox();
            this.cboScope.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboScope.Dock = DockStyle.Top;
            this.cboScope.SelectedIndexChanged += this.cboScope_SelectedIndexChanged;
            this.menuScope = new ContextMenuStrip();
            this.Controls.Add(this.cboScope);
            // The control is sized to exactly the combo box, which is docked to its top.
            this.Height = this.cboScope.Height;
        }

        /// <summary>
        /// 模板模式: 只对模板操作时不显示范围选择
        /// </summary>
        public bool TemplateMode
        {
            get { return !this.cboScope.Visible; }
            // Only the combo box is hidden; the control keeps its height and the selector keeps
            // its type.
            set { this.cboScope.Visible = !value; }
        }

        /// <summary>
        /// 选择范围所在的工作区
        /// </summary>
        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// 当前选择的范围项 (null before Init)
        /// </summary>
        public object SelectedItem
        {
            // Holds a private ScopeItem, so outside code can use it only as an object or through
            // ToString.
            get { return this.cboScope.SelectedItem; }
        }

        /// <summary>
        /// 以新的选择器初始化
        /// </summary>
        public void Init()
        {
            // Each call creates a fresh XmSelector, replacing any earlier one.
            this.Init(new XmSelector());
        }

        /// <summary>
        /// 以给定的选择器初始化, 列出所有范围并选中选择器当前的范围
        /// </summary>
        public void Init(XmSelector selector)
        {
            this._selector = selector;
            // Raised before the list changes and lowered in finally, so an exception while filling
            // cannot leave events muted.
            this._fillLock++;
            try
            {
                this.cboScope.Items.Clear();
                foreach (XmSelectionType type in Enum.GetValues(typeof(XmSelectionType)))
                {
                    this.cboScope.Items.Add(new ScopeItem(type));
                }
                // Selects the item whose Type equals the selector's; if none match, nothing is
                // selected and SelectedItem stays null.
                foreach (ScopeItem item in this.cboScope.Items)
                {
                    if (item.Type == selector.SelectionType)
                        this.cboScope.SelectedItem = item;
                }
            }
            finally
            {
                this._fillLock--;
            }
        }

        public IDocumentWorkspace GetWorkspace()
        {
            return this.Workspace;
        }

        /// <summary>
        /// 取得控件所操作的选择器
        /// </summary>
        public XmSelector GetSelectorControl()
        {
            return this._selector;
        }

        /// <summary>
        /// 允许以右键菜单选择范围
        /// </summary>
        public void EnableMenu()
        {
            this.menuScope.Items.Clear();
            // Built from the current list items, so it must be called after Init; calling it again
            // rebuilds the menu.
            foreach (ScopeItem item in this.cboScope.Items)
            {
                ScopeItem scope = item;
                // Setting SelectedItem raises SelectedIndexChanged, so a menu pick takes the same
                // path as a pick in the list.
                this.menuScope.Items.Add(scope.ToString(), null, (sender, e) => this.cboScope.SelectedItem = scope);
            }
            this.ContextMenuStrip = this.menuScope;
        }

        private void cboScope_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._fillLock > 0)
                return;
            ScopeItem item = this.cboScope.SelectedItem as ScopeItem;
            // Both events are raised even when there is no selector or no selected item.
            if (item != null && this._selector != null)
                this._selector.SelectionType = item.Type;
            if (this.SectionChange != null)
                this.SectionChange(this, EventArgs.Empty);
            if (this.XmChanged != null)
                this.XmChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 范围项, shown by its description
        /// </summary>
        private class ScopeItem
        {
            public ScopeItem(XmSelectionType type)
            {
                this.Type = type;
            }

            public XmSelectionType Type { get; private set; }

            public override string ToString()
            {
                // The text shown in the list and in the menu is the type's GetDescription result.
                return this.Type.GetDescription();
            }
        }

        /// <summary>
        /// 可选工程的文件路径
        /// </summary>
        public System.Collections.Generic.List<string> XmPaths { get; set; }

        /// <summary>
        /// 工程树是否全部展开
        /// </summary>
        public bool IsAllExpanded { get; set; }

        /// <summary>
        /// 选择方式（当前工程或所选工程），写到所操作的 XmSelector
        /// </summary>
        public XmSelectionType 选择之
        {
            // Without a selector the getter reports XmSelectionType.Current and the setter does
            // nothing; the setter never changes the combo box or raises events.
            get { return this._selector != null ? this._selector.SelectionType : XmSelectionType.Current; }
            set
            {
                if (this._selector != null)
                    this._selector.SelectionType = value;
            }
        }
    }
}
