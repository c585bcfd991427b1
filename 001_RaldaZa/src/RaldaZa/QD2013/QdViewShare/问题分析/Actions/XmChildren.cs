using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// The rations under a bill item as the problem analysis reads them: number, selection and the template
    /// the ration came from (a template the program keeps under the ration's number).
    /// </summary>
    public class XmChildren
    {
        private readonly XmItem _item;

        public XmChildren(XmItem item)
        {
            this._item = item;
        }

        public List<RationItem> Rations
        {
            get
            {
                return this._item.DeItems.Select(de => new RationItem
                {
                    RationNO = de.BH,
                    IsSelected = de.IsSelected,
                    TempInfo = TemplateCate.Instance.GetTemplateByCode(de.BH)
                }).ToList();
            }
        }
    }
}
