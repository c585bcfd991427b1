using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// Takes the rations of a project anew (each item is marked for the next calculation).
    /// </summary>
    public class RefreshRationTools
    {
        private readonly Document _document;

        public RefreshRationTools(Document document)
        {
            this._document = document;
        }

        public void Start()
        {
            foreach (Dwgc dwgc in _document.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                    _document.RecalculateCost(item);
            }
        }
    }
}
