using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// In a template product: the bill item of the given number takes its fee amounts (清单费用金额) anew.
    /// </summary>
    public class UpdateQdFje
    {
        private readonly Product _product;
        private readonly string _xmbh;
        private readonly List<string> _feeNos;
        private readonly bool _isSaveOtherFee;

        public UpdateQdFje(Product product, string xmbh, List<string> feeNos, bool isSaveOtherFee)
        {
            this._product = product;
            this._xmbh = xmbh;
            this._feeNos = feeNos;
            this._isSaveOtherFee = isSaveOtherFee;
        }

        public void Start()
        {
            foreach (Dwgc dwgc in _product.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                {
                    if (item.xmbh == _xmbh)
                        item.RealValue();
                }
            }
        }
    }
}
