using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// The state of a document window's fee adjustment pages: one per document workspace.
    /// </summary>
    public class ViewModelProvider
    {
        private static readonly ConditionalWeakTable<IDocumentWorkspace, ViewModelProvider> Providers = new ConditionalWeakTable<IDocumentWorkspace, ViewModelProvider>();

        public static ViewModelProvider Create(IDocumentWorkspace workspace)
        {
            return Providers.GetValue(workspace, w => new ViewModelProvider());
        }

        public ViewModelProvider Resolve()
        {
            return this;
        }

        public PresentationEntry PresentationEntry { get; } = new PresentationEntry();
    }

    /// <summary>
    /// What the pages have shown: DataLoaded once a page found nothing to compare.
    /// </summary>
    public class PresentationEntry
    {
        public bool DataLoaded { get; set; }
    }
}
