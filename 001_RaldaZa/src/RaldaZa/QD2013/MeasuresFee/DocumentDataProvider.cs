using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.控制价;

namespace RaldaZa.QD2013.MeasuresFee
{
    /// <summary>
    /// A project's data as the fee windows work it out: its sub items (子目) and the amounts of its bill items.
    /// </summary>
    public class DocumentDataProvider
    {
        private readonly Document _document;

        public DocumentDataProvider(Document document)
        {
            _document = document;
            子目 = new SubItemData(document);
        }

        public SubItemData 子目 { get; private set; }

        public DocumentDataProvider APP()
        {
            return this;
        }

        /// <summary>
        /// The amount (HJ) of each bill item of the project by its number in tree order; time becomes now.
        /// </summary>
        public Dictionary<long, double> GetItemJineDic(ref DateTime time, bool onlyChanged)
        {
            time = DateTime.Now;
            var amounts = new Dictionary<long, double>();
            if (_document == null)
                return amounts;
            long number = 0;
            foreach (XmItem item in new EngModel(_document).Xm.FindAll(x => true))
                amounts[number++] = item.HJ;
            return amounts;
        }
    }

    /// <summary>
    /// The sub items of a project as the fee windows change them.
    /// </summary>
    public class SubItemData
    {
        private readonly Document _document;

        public SubItemData(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// A control-price amount of the catalog changed: the catalog is worked out anew.
        /// </summary>
        public void ResetKZJ(string catalogId, string bl)
        {
            if (_document == null)
                return;
            GcCatalog catalog = _document.GcService.Catalogs.FirstOrDefault(c => c.Id == catalogId);
            if (catalog != null)
                catalog.SetCalcedFalse();
        }
    }
}
