/*
 * Walks every unit project's bill items in a template product and calls RealValue on each ration
 * whose number equals the given one. Rations under several items can match and are all refreshed;
 * if none matches, nothing changes.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// In a template product: the ration of the given number takes its values anew.
    /// </summary>
    public class UpdateRationFxf
    {
        private readonly Product _product;
        private readonly string _rationNo;

        public UpdateRationFxf(Product product, string rationNo)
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
                    {
                        // Plain string equality, so a null _rationNo matches only rations whose BH
                        // is null.
                        if (de.BH == _rationNo)
                            de.RealValue();
                    }
                }
            }
        }
    }
}
