namespace QB.Core.ViewModels
{
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using QB.Core.Views;
    using QB.Fx.Applications;

    /// <summary>
    /// 清单对比明细视图模型: the details panel of the bill comparison window.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComVisible(false)]
    public class CompareQdDetailsViewModel : ViewModel<IQdDetailsView>
    {
    }
}
