namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// What a document workspace keeps for the 材料汇总 jobs: its cache and the presenter that shows its view again.
    /// </summary>
    public class DocumentWorkStation
    {
        public DocumentWorkStation(IDocumentWorkspace workspace)
        {
            this.DocumentCache = new DocumentCache(workspace);
            this.MvpPresenter = new MvpPresenter(workspace);
        }

        public DocumentCache DocumentCache { get; private set; }

        public MvpPresenter MvpPresenter { get; private set; }
    }
}
