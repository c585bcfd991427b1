/*
 * Hosts the ration-reuse view as a borderless child that fills this pane, and keeps it on the
 * top-level item that the workspace makes current. Each such change runs the "定额复用变动" action and
 * then ChangeQdx. The action builds the view through ChildDe_FuYong_Manager when none is attached
 * to a form, and otherwise reloads it. ChangeQdx then points the view at the item's code, and the
 * view's document notices come back through Notify.
 */
namespace RaldaZa.QD2013.清单定额导航.定额复用
{
    using RaldaZa.QD2013.BaseNavigation;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.清单定额导航.Base;
    using RaldaZa.QD2013.QDBusiness;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class DeFyForm : BaseGclNavigationForm
    {
        /// <summary>
        /// The embedded reuse view. It is null until the first "定额复用变动" action and is cast to Form
        /// or RationFuYongForm where it is used.
        /// </summary>
        private IBaseDataNavigation _nav;
        private IContainer components;

        public DeFyForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns null because the view is built in PerformExpansionViewAction instead.
        /// </summary>
        protected override IBaseDataNavigation GenerateNavigationView()
        {
            return null;
        }

        public override bool PerformExpansionViewAction(string actionName, Dictionary<string, object> dirObjects)
        {
            if ((actionName != null) && (actionName == "定额复用变动"))
            {
                // A view whose FindForm is null is no longer in any form, so it is built again
                // rather than reloaded.
                if ((this._nav == null) || (this._nav.FindForm() == null))
                {
                    this._nav = ChildDe_FuYong_Manager.Instance.GenerateView(new EventHandler<ViewNotifyState>(this.Navigatble_DocumentChanged));
                    Form control = (Form) this._nav;
                    // Old children are cleared so only the new view sits in the pane, and TopLevel
                    // false lets the Form be added as a child control.
                    base.Controls.Clear();
                    control.Location = new System.Drawing.Point(0, 0);
                    control.TopLevel = false;
                    control.Dock = DockStyle.Fill;
                    control.FormBorderStyle = FormBorderStyle.None;
                    control.Size = new System.Drawing.Size(base.Width, base.Height);
                    base.Controls.Add(control);
                    control.Show();
                    this._nav.Document = this.Document;
                }
                else
                {
                    ((RationFuYongForm) this._nav).ReloadSource(this.Document);
                }
                // True marks the action as handled; any other name returns false.
                return true;
            }
            return false;
        }

        public void ChangeQdx(XmItem qd)
        {
            RationFuYongForm form = (RationFuYongForm) this._nav;
            // The static GetWhoFu is set before the null check, so it changes even when no view
            // exists yet.
            RationFuYongForm.GetWhoFu = "清单";
            if (form == null)
            {
                return;
            }
            // Only items of Kind 8 load AllDeUnitXs from PropertyNameXmZjhsFactory.GetAllDwfy; for
            // other items the view keeps the value it already held.
            if (qd.Kind == 8)
            {
                form.AllDeUnitXs = PropertyNameXmZjhsFactory.GetAllDwfy(qd);
            }
            form.QdCode = qd.BH;
            // The caption is "定额复用；" followed by code and name; for example, BH "A1" and Name
            // "Wall" give "定额复用；A1 Wall".
            form.Text = "定额复用；" + qd.BH + " " + qd.Name;
            if (form != null)
            {
                form.ReloadSource(this.Document);
            }
            form.Visible = true;
        }

        public override void Apply()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The workspace handler is taken off only when disposing, matching the subscription
            // made in Init.
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (disposing && documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged -= this.Workspace_ActiveXmItemChanged;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            base.ClientSize = new System.Drawing.Size(0x1b8, 0x1ba);
            base.Name = "DeFyForm";
            this.Text = "定额复用";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The pane hears which item the bill page makes current.
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += this.Workspace_ActiveXmItemChanged;
        }

        /// <summary>
        /// A bill made current (an item not under another item): the reuse view is built or read again and lists
        /// the rations of the bills of its code.
        /// </summary>
        private void Workspace_ActiveXmItemChanged(object sender, RaldaZa.Framework.Core.EventArgs<XmItem> e)
        {
            if (e == null || e.Arg == null || e.Arg.Parent is XmItem)
                return;
            // The action must run first so that _nav exists; otherwise ChangeQdx finds no view and
            // returns.
            this.PerformExpansionViewAction("定额复用变动", null);
            this.ChangeQdx(e.Arg);
        }

        /// <summary>
        /// The reuse view has read the document again: the pane is told as of its own data.
        /// </summary>
        private void Navigatble_DocumentChanged(object sender, ViewNotifyState state)
        {
            this.Notify(state);
        }
    }
}
