using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// In a template product: the ration of the given number becomes the chosen one of its items (the others not).
    /// </summary>
    public class UpdateRation
    {
        private readonly Product _product;
        private readonly string _rationNo;

        public UpdateRation(Product product, string rationNo)
        {
            this._product = product;
            this._rationNo = rationNo;
        }

        public void Start()
        {
            foreach (Dwgc dwgc in _product.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                {
                    foreach (DeItem de in item.DeItems)
                        de.IsSelected = de.BH == _rationNo ? 1 : 0;
                }
            }
        }
    }
}
