using System;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// An item view of the bill view that shows one value of the active work item (its extension value of
    /// that name) and takes a typed one as an undoable step.
    /// </summary>
    public class XmValueView : BaseDocumentExpansionView
    {
        private readonly string _valueName;
        private readonly Label _label;
        private readonly TextBox _value;
        private XmItem _xmItem;

        public XmValueView(string valueName)
        {
            this._valueName = valueName;
            this._label = new Label { Name = "lblValue", Text = valueName, Left = 8, Top = 11, AutoSize = true };
            this._value = new TextBox { Name = "txtValue", Left = 100, Top = 8, Width = 240 };
            this._value.Validated += this.Value_Validated;
            this.Controls.Add(this._label);
            this.Controls.Add(this._value);
            this.Text = valueName;
        }

        /// <summary>
        /// 显示其值的项目
        /// </summary>
        public XmItem XmItem
        {
            get { return this._xmItem; }
            set
            {
                this._xmItem = value;
                this.RefreshData();
            }
        }

        /// <summary>
        /// The value's text box.
        /// </summary>
        public TextBox ValueBox
        {
            get { return this._value; }
        }

        /// <summary>
        /// Follows the workspace's active work item from now on.
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += this.Workspace_ActiveXmItemChanged;
        }

        private void Workspace_ActiveXmItemChanged(object sender, EventArgs<XmItem> e)
        {
            this.XmItem = e.Arg;
        }

        public override void RefreshData()
        {
            this._value.Enabled = this._xmItem != null;
            this._value.Text = this._xmItem == null ? "" : (this._xmItem.GetFieldValue(this._valueName) ?? "");
        }

        /// <summary>
        /// A typed value becomes the item's value, one step of the workspace's history.
        /// </summary>
        private void Value_Validated(object sender, EventArgs e)
        {
            XmItem item = this._xmItem;
            if (item == null)
                return;
            string before = item.GetFieldValue(this._valueName) ?? "";
            string after = this._value.Text;
            if (before == after)
                return;
            if (this.Workspace == null)
            {
                item.SetField(this._valueName, after);
                return;
            }
            this.PerformAction(ws =>
            {
                item.SetField(this._valueName, after);
                return new WorkspaceHistoryMemento(ws, () =>
                {
                    item.SetField(this._valueName, before);
                    this.RefreshData();
                });
            }, false);
        }

        protected override void Dispose(bool disposing)
        {
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (disposing && documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged -= this.Workspace_ActiveXmItemChanged;
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// An item view showing one value of the active work item.
    /// </summary>
    public abstract class XmValueExpansion : XmViewExpansion
    {
        protected abstract string ValueName { get; }

        public override Control GenerateControl()
        {
            return new XmValueView(this.ValueName);
        }

        public override string GetName()
        {
            return this.ValueName;
        }
    }

    /// <summary>费用类别: the active item's fee category.</summary>
    public class FylbExpansion : XmValueExpansion
    {
        protected override string ValueName { get { return "费用类别"; } }
    }

    /// <summary>结构类型: the active item's structure type.</summary>
    public class 结构类型Expansion : XmValueExpansion
    {
        protected override string ValueName { get { return "结构类型"; } }
    }

    /// <summary>地上面积: the active item's floor area above ground.</summary>
    public class 地上面积Expansion : XmValueExpansion
    {
        protected override string ValueName { get { return "地上面积"; } }
    }

    /// <summary>地下面积: the active item's floor area below ground.</summary>
    public class 地下面积Expansion : XmValueExpansion
    {
        protected override string ValueName { get { return "地下面积"; } }
    }

    /// <summary>非建筑面积: the active item's area that is no building area.</summary>
    public class 非建筑面积Expansion : XmValueExpansion
    {
        protected override string ValueName { get { return "非建筑面积"; } }
    }
}
