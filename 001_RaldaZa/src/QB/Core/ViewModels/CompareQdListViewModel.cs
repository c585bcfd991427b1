namespace QB.Core.ViewModels
{
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using QB.Core.Views;
    using QB.Fx.Applications;
    using QB.Model;

    /// <summary>
    /// 清单对比列表视图模型: the bill list of the comparison window, on one tender document.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComVisible(false)]
    public class CompareQdListViewModel : ViewModel<IQdListView>
    {
        public ObservableCollection<Document> ZBDocuments { get; set; }

        public Document SelectedDocument { get; set; }
    }
}
