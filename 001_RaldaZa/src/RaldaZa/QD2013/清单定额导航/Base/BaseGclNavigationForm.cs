using System;
using System.Windows.Forms;



using DevExpress.XtraTreeList;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.清单定额导航.Base
{
    /// <summary>
    /// Base for navigation panes. It holds an optional data navigation object that RefreshData
    /// notifies.
    /// </summary>
    public class BaseGclNavigationForm : BaseGclExpansionView
    {
        private IBaseDataNavigation _navigation;
        private bool _initViewed;
        internal IBaseDataNavigation Navigation
        {
            get { return _navigation; }
            set
            {
                _navigation = value;
                // The pane hears what its navigation view calls and the specialty it changes to.
                if (_navigation != null)
                {
                    _navigation.OnInvokeDataHandler = this.OnInvokeDataHandler;
                    _navigation.OnChangeSpecialtyNameHandler = this.OnChangeSpecialtyNameHandler;
                }
            }
        }

        /// <summary>
        /// Whether the ration (isOpenDe) or bill (isOpenQd) navigation of this pane has been asked to open.
        /// </summary>
        protected bool isOpenDe;
        protected bool isOpenQd;

        /// <summary>
        /// The document of the pane is its workspace's; setting it changes nothing.
        /// </summary>
        public new RaldaZa.QD2013.Model.Document Document
        {
            get { return base.Document; }
            set { }
        }

        /// <summary>
        /// A navigation view placed on the pane is the pane's navigation.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            IBaseDataNavigation navigation = e.Control as IBaseDataNavigation;
            if (navigation != null)
                this.Navigation = navigation;
        }
        
        public BaseGclNavigationForm()
        {
         
        }

        /// <summary>
        /// The base returns null, meaning no navigation view. Derived panes override this.
        /// </summary>
        protected virtual IBaseDataNavigation GenerateNavigationView()
        {
            return null;
        }

        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
        }

        /// <summary>
        /// Runs Init again with the workspace already held.
        /// </summary>
        public void CreateView()
        {
            Init(Workspace);
        }

        /// <summary>
        /// The navigation is told to refresh first, with a null argument, then the base refresh
        /// runs. When no navigation is set, only the base refresh runs.
        /// </summary>
        public override void RefreshData()
        {
            if (_navigation != null)
                _navigation.FireViewRefreshData(null);

            base.RefreshData();
        }

        /// <summary>
        /// The navigation view calls data (a ration, a bill): the workspace takes it.
        /// </summary>
        protected void OnInvokeDataHandler(object sender, EventArgs<InvokeDataObj> e)
        {
            if (this.Workspace != null && e != null)
                this.Workspace.InvokeData(e.Arg);
        }

        private void OnChangeSpecialtyNameHandler(object sender, EventArgs<string> e)
        {
            if (this.Workspace != null && e != null)
                this.Workspace.SpecialtyNameChange(e.Arg);
        }

        
        /// <summary>
        /// The list (project) picker of the pane's navigation view.
        /// </summary>
        public Control ListLookupEdit { get; set; }

        /// <summary>
        /// The pane's ration navigation is closed (isOpenDe off).
        /// </summary>
        public void HideDyDeAction()
        {
            this.isOpenDe = false;
        }

        /// <summary>
        /// The pane's ration navigation is open (isOpenDe on).
        /// </summary>
        public void ShowDyDeAction()
        {
            this.isOpenDe = true;
        }

        /// <summary>
        /// The pane's list is read again.
        /// </summary>
        public void RefreshAccountList()
        {
            this.RefreshData();
        }
    }
}
