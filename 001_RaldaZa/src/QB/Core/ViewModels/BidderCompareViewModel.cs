/*
 * Models that present one bidder's comparison results as a tree. BidderCompareDataModel holds the
 * bidder and a list of unit projects (GcDataModel). Each unit project holds chapters
 * (CatalogDataModel), and each chapter holds its item comparison results. The bidder-facing text
 * properties read through to the wrapped Bidder on every get. The chapter level also carries the
 * template bill codes, the fee groups of the total price table and the unit project's warnings.
 */
using QB.Core.DataModels;
using QB.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QB.Core.ViewModels
{
    [Serializable]
    [ComVisible(false)]
    public class BidderCompareDataModel
    {
        public string Name
        {
            get {
                // Name, BH and Credential all return "" rather than null while no bidder is
                // assigned.
                return this._bidder == null? "": this._bidder.Name;
            }
        }
        public string BH
        {
            get
            {
                // BH shows the bidder's Alias.
                return this._bidder == null ? "" : this._bidder.Alias;
            }
        }
        /// <summary>
        /// The bidder's credential (its code, else its name); empty for an unset bidder.
        /// </summary>
        public string Credential
        {
            get { return this._bidder == null ? "" : this._bidder.Credential; }
        }

        /// <summary>
        /// Name, BH and Credential are read from this bidder on every get, so replacing it changes
        /// all three at once. No change notification is raised.
        /// </summary>
        public QB.Model.Bidder Bidder {
            get { return this._bidder; }
            set { this._bidder = value; }
        }
        public bool IsValid
        {
            // Starts true.
            set { this._isvalid = value; }
            get { return this._isvalid; }
        }
        public bool DisplayAll
        {
            // Starts false.
            get { return this._displayall; }
            set { this._displayall = value; }
        }

        public string Message { get; }
        public List<GcDataModel> Items { get; set; }

        public string ResultTypeName { get; set; }

        /// <summary>
        /// 获取所有不正确的匹配结果
        /// </summary>
        /// <returns></returns>
        public string GetAllNotValidModel()
        {

            List<List<string>> rows = new List<List<string>>();
            foreach (var model in this.Items)
            {
                List<string> sline = new List<string>();
                sline.Add(model.Document.GCMC);
                rows.Add(sline);

            }

            return "";
        }



        private QB.Model.Bidder _bidder;

        private bool _isvalid = true;
        private bool _displayall= false;

        

        /// <summary>
        /// Bidder, Items and Cdm start null. CompareResult still copes with a null Items.
        /// </summary>
        public BidderCompareDataModel()
        {
        }

        /// <summary>
        /// Backing value for CompareResult. Once set, it takes precedence over the search through
        /// Items.
        /// </summary>
        private QdItemCompareResult _compareResult;

        /// <summary>The bidder's data compared, per unit project.</summary>
        public List<CatalogDataModel> Cdm { get; set; }

        /// <summary>
        /// 对比结果: the first item comparison of the bidder's unit projects and sections (null when
        /// there is none).
        /// </summary>
        public QdItemCompareResult CompareResult
        {
            set { this._compareResult = value; }
            get
            {
                // An assigned result wins; otherwise the unit-project tree is searched.
                if (this._compareResult != null) return this._compareResult;
                if (this.Items == null) return null;
                // The search is depth-first in list order, and the first chapter holding at least
                // one result returns that result's [0]. Null or empty lists are skipped. For
                // example, with Items [gcA(c1 empty, c2 [r1, r2]), gcB], it returns r1 without
                // visiting gcB.
                foreach (var gc in this.Items)
                    if (gc.Items != null)
                        foreach (var catalog in gc.Items)
                            if (catalog.Items != null && catalog.Items.Count > 0)
                                return catalog.Items[0];
                // Null when no chapter anywhere holds a result, including when Items is empty.
                return null;
            }
        }
    }


    /// <summary>
    /// 单位工程
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class GcDataModel
    {
        public string Name
        {
            get
            {
                // Document must be set before Name is read. There is no empty-string fallback
                // here, unlike on the bidder model.
                return this._document.GCMC;
            }
        }

        public QB.Model.Document Document {
            get { return this._document; }
            set { this._document = value; }
        }

        public List<CatalogDataModel> Items {
            get { return this._items; }
            set { this._items = value; }
        }

        private  QB.Model.Document _document;
        private List<CatalogDataModel> _items;

        public GcDataModel()
        {
        }
    }

    /// <summary>
    /// 章节
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class CatalogDataModel
    {
        /// <summary>
        /// Public field that also backs Name.
        /// </summary>
        public string _name;
        public string Name {
            get {
                // Order of choice: an explicit _name, then Catalog.MC, then null. With _name "附加",
                // that name is shown whatever the catalog is. With _name null and a catalog set,
                // its MC is shown.
                if (this._name != null)
                {
                    return this._name;
                }
                else if (this._catalog != null)
                {
                    return this._catalog.MC;
                }

                return null;
                
            }
            // Assigning null restores the fallback to the catalog's MC.
            set { this._name = value; }
        }

        public QB.Model.Catalog Catalog {
            get {
                return this._catalog;
            }
            set { this._catalog = value; }
        }
        public List<QdItemCompareResult> Items {
            get { return this._items; }
            set { this._items = value; }
        }

        private QB.Model.Catalog _catalog;
        private List<QdItemCompareResult> _items;

        /// <summary>
        /// The bill codes of the template the catalog was copied from.
        /// </summary>
        public List<string> NewRenBHs { get; set; }

        /// <summary>工程总价表: the unit project's fee groups (per group its fees by name).</summary>
        public List<QB.Core.Evaluations.CliamFreeBase> 工程总价表 { get; set; } = new List<QB.Core.Evaluations.CliamFreeBase>();

        /// <summary>项目拟警告函: warnings of the unit project (each with its values and place).</summary>
        public List<QB.Core.Evaluations.CompareWarning> 项目拟警告函 { get; set; } = new List<QB.Core.Evaluations.CompareWarning>();

        /// <summary>
        /// The fee-group and warning lists start as empty lists through their initializers. Items
        /// and NewRenBHs start null, so callers must check those two before iterating.
        /// </summary>
        public CatalogDataModel()
        {
        }
    }
}
