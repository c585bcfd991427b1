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
            }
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

        private void OnInvokeDataHandler(object sender, EventArgs<InvokeDataObj> e)
        {
        }

        private void OnChangeSpecialtyNameHandler(object sender, EventArgs<string> e)
        {

        }

        
    }
}
