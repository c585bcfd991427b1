namespace QB.Core.Controllers
{
    /// <summary>
    /// The compare rows the window fills for 主要项目.
    /// </summary>
    public partial class CompareMItemsController : ICompareTreeOwner
    {
        private readonly CompareTreeViewModel treeviewModel = new CompareTreeViewModel();

        public CompareTreeViewModel TreeViewModel { get { return treeviewModel; } }
    }

    /// <summary>
    /// The compare rows the window fills for 主要材料; its view model is the rows'.
    /// </summary>
    public partial class CompareMMaterailsController : ICompareTreeOwner
    {
        private readonly CompareTreeViewModel treeviewModel = new CompareTreeViewModel();

        public CompareTreeViewModel TreeViewModel { get { return treeviewModel; } }

        private CompareTreeViewModel ViewCompareMMaterail { get { return treeviewModel; } }
    }
}
