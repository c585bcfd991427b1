/*
 * View model for a settings dialog that holds two view objects, each raising a change notification
 * when it is set. ShowDialog queues work on UISynchronizeContext.Instance and reads the current
 * edit document. It returns without showing anything unless that document is a design template.
 * Otherwise it binds the view to this model, sets the owner, shows the dialog and then requests a
 * catalog section summary refresh for the document's AssignTo.
 */
using DevExpress.XtraTreeList.Nodes;
using QB.Core.Services;
using QB.Core.Views;
using QB.Fx;
using QB.Fx.Applications;
using QB.Model;
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace QB.Core.ViewModels
{
    [Export]
    [Serializable]
    [ComVisible(false)]
    public class ZYCLSettingsViewModel:ViewModel<IZYCLSettingsView>
    {
         #region 属性

        private object _catalogsView;
        public object CatalogsView
        {
            get { return _catalogsView; }
            set
            {
                // The notification is raised on every assignment, including one that assigns the
                // same object again.
                _catalogsView = value;
                RaisePropertyChanged("CatalogsView");
            }
        }

        private object _itemsView;
        public object ItemsView
        {
            get { return _itemsView; }
            set
            {
                _itemsView = value;
                RaisePropertyChanged("ItemsView");
            }
        }

        #endregion

        public void ShowDialog(object owner)
        {
            Task.Factory.StartNew(() =>
            {
                DocumentRoot root = QBEngine.Current.RequestService<IEditDocumentService>().Current;
                // A document that is not a design template ends the task quietly, and no refresh
                // event is raised either.
                if (!root.IsDesignTemplate)
                {
                    return;
                }
                WorkBackgroundManager.Global.InvokeSyncAction(() =>
                {
                     IZYCLSettingsView view = View;
                    view.DataContext = this;
                    (view as DevExpress.Xpf.Core.DialogWindow).Owner = owner as System.Windows.Window;
                    view.ShowDialog(owner);
                    // Raised only after view.ShowDialog returns, with root.AssignTo as the sender
                    // rather than this model.
                    CatalogSectionSummaryEvents.RaiseRefresh(root.AssignTo, new CatalogSectionSummaryRefreshRequestEventArgs());
                });

            }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, UISynchronizeContext.Instance);
        }
    }
}
