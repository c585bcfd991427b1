/*
 * Ration navigation pane. Init builds a RationNavigationFrm through BuilderExtraFunctionHelper and
 * keeps it in _nav, which every other member reads. The view's notices come back to
 * ActiveCatalogChanged, which asks the view to raise its data event again. ActiveCatalog reads the
 * "定额封面" value from the view's current memento. The "定额展开" and "导入清单" actions fill and show the
 * parent control, and "导入清单" also maximizes the form.
 */
namespace RaldaZa.QD2013.清单定额导航.定额导航
{
    using RaldaZa.Framework.Core;
    using RaldaZa.QD2013.BaseNavigation;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.清单定额导航.Base;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Hosts a RationNavigationFrm as a borderless child that fills this form.
    /// </summary>
    public class GclRationNavigationForm : BaseGclNavigationForm
    {
        private IBaseDataNavigation _nav;
        /// <summary>
        /// The last value CurrentRation accepted; it is null until then.
        /// </summary>
        private string _currentRation;
        /// <summary>
        /// The window state Init restores when the form starts minimized; only the constructor
        /// assigns it, to Maximized.
        /// </summary>
        private FormWindowState _LastWindowState;
        private IContainer components;

        public GclRationNavigationForm()
        {
            this.InitializeComponent();
            this._LastWindowState = FormWindowState.Maximized;
        }

        protected override IBaseDataNavigation GenerateNavigationView()
        {
            return (IBaseDataNavigation) BuilderExtraFunctionHelper.GenerateNavigationView<RationNavigationFrm>(DataViewPosition.BottomLeftSide, new EventHandler<ViewNotifyState>(this.ActiveCatalogChanged));
        }

        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            this.components = new Container();
            Form navView = (Form) this.GenerateNavigationView();
            navView.TopLevel = false;
            navView.Dock = DockStyle.Fill;
            navView.FormBorderStyle = FormBorderStyle.None;
            base.Controls.Add(navView);
            this._nav = navView as IBaseDataNavigation;
            this.Document = this.Document;
            navView.Text = "定额返回";
            LogHelper.WriteExMessage("初始化测试-111");
            // FindForm is used without a null check, so Init needs the pane already placed inside
            // a form.
            LogHelper.WriteExMessage(base.FindForm().Text + "," + base.FindForm().WindowState.ToString());
            // A minimized form is restored only when isOpenDe or isOpenQd is set; the parent
            // control is then docked to fill.
            if ((base.FindForm().WindowState == FormWindowState.Minimized) & (isOpenDe || isOpenQd))
            {
                base.FindForm().WindowState = this._LastWindowState;
                base.Parent.Dock = DockStyle.Fill;
            }
            // When the form has no parent and this pane's parent control is named "我的定额受控文件Form",
            // that parent is also docked to fill.
            if ((base.FindForm().Parent == null) && (base.Parent?.Name == "我的定额受控文件Form"))
            {
                base.Parent.Dock = DockStyle.Fill;
            }
            LogHelper.WriteExMessage("初始化测试-112");
        }

        /// <summary>
        /// The setter is ignored unless the child is a RationNavigationFrm. The getter then keeps returning
        /// the previous value.
        /// </summary>
        public string CurrentRation
        {
            get => 
                this._currentRation;
            set
            {
                if (this._nav is RationNavigationFrm)
                {
                    ((RationNavigationFrm) this._nav).CategoryFilterStr = value;
                    this._currentRation = value;
                }
            }
        }

        public GcCatalog ActiveCatalog
        {
            get
            {
                // The result is null when there is no view, when the view has no current memento,
                // or when the "定额封面" value is not a GcCatalog.
                if ((this._nav != null) && (this._nav.CurrentMemento != null))
                {
                    return (this._nav.CurrentMemento.TV_GetValue("定额封面") as GcCatalog);
                }
                return null;
            }
        }

        public void ActiveCatalogChanged(object sender, EventArgs e)
        {
            // With no view or no memento the change is ignored; otherwise the view raises its data
            // event with (false, true).
            if ((this._nav != null) && (this._nav.CurrentMemento != null))
            {
                this._nav.RaiseInvokeDataEvent(false, true);
            }
        }

        /// <summary>
        /// The navigation view's notice (its data read): as a change of the active catalog.
        /// </summary>
        public void ActiveCatalogChanged(object sender, ViewNotifyState state)
        {
            this.ActiveCatalogChanged(sender, EventArgs.Empty);
        }

        /// <summary>
        /// The font size reaches only a RationNavigationFrm child; any other view is left
        /// unchanged.
        /// </summary>
        public override void SetFontSize(int size)
        {
            if (this._nav is RationNavigationFrm)
            {
                ((RationNavigationFrm) this._nav).SetFontSize(size);
            }
        }

        public override bool PerformExpansionViewAction(string actionName, Dictionary<string, object> dirObjects)
        {
            // Both actions need a parent control, and "导入清单" also needs a containing form to
            // maximize.
            if (actionName == "定额展开")
            {
                base.Parent.Dock = DockStyle.Fill;
                base.Parent.Show();
                return true;
            }
            if (actionName == "导入清单")
            {
                base.Parent.Dock = DockStyle.Fill;
                base.Parent.Show();
                base.FindForm().WindowState = FormWindowState.Maximized;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Notices sent to this pane are ignored; the view's own notices reach ActiveCatalogChanged
        /// instead.
        /// </summary>
        public override void Notify(ViewNotifyState state)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            base.ClientSize = new System.Drawing.Size(0x31d, 0x1ad);
            base.Name = "GclRationNavigationForm";
            this.Text = "定额导航";
            this.ResumeLayout(false);
        }
        /// <summary>
        /// The bill item the pane follows changed: the ration navigation shows its data anew.
        /// </summary>
        public void ChangeQdx(XmItem qd)
        {
            this.RefreshData();
        }
    }
}
