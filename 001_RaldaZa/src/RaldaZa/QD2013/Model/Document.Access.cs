using System;
using System.Collections.Generic;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The members other parts of the program (auto calculation, file adjustments, material
    /// matching, lock items) read off a document.
    /// </summary>
    partial class Document
    {
        /// <summary>
        /// The document as the root element of its element tree: the project totals, its dirty
        /// and deleted state are read off it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Element Element
        {
            get { return this; }
        }

        /// <summary>
        /// Where the workspace that shows the document stands: its active catalog, or the
        /// document itself while no workspace shows it or nothing is active.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ElementLocation ActiveDocumentDesc
        {
            get
            {
                Element active = this._workspace == null ? null : this._workspace.ActiveCatalog;
                return new ElementLocation(active ?? this);
            }
        }

        [NonSerialized]
        private List<WjtzXm> _excludes;

        /// <summary>
        /// The file adjustment items left out by the mutual exclusions of the executing ones;
        /// rebuilt by WjtzXm.CheckExclusion each time a file is ticked or unticked.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<WjtzXm> Excludes
        {
            get { return this._excludes ?? (this._excludes = new List<WjtzXm>()); }
            set { this._excludes = value; }
        }

        /// <summary>
        /// Every item of the project: the items of all catalogs, with their child items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<XmItem> Xms
        {
            get { return this.GetXmItems(true); }
        }

        /// <summary>
        /// Recalculates the whole project through the calculator of the workspace that shows the
        /// document (forced, so values not marked dirty are recalculated too); a document no
        /// workspace shows has no calculator, and nothing is done.
        /// </summary>
        public void _CalcAll()
        {
            if (this._workspace != null && this._workspace.Calcer != null)
            {
                this._workspace.Calcer.CalcProject(true);
            }
        }

        /// <summary>
        /// The unit project (单位工程) the workspace's active catalog lies in; null while no
        /// workspace shows the document or the active catalog is above the unit projects.
        /// </summary>
        public Dwgc GetCurDwgc()
        {
            Element element = this._workspace == null ? null : this._workspace.ActiveCatalog;
            while (element != null && !(element is Dwgc) && !(element is Document))
            {
                element = element.Parent;
            }
            return element as Dwgc;
        }

        [NonSerialized]
        private Dictionary<Type, object> _workers;

        /// <summary>
        /// The helper of type T that works for this document: made on first use, then the same
        /// one for every later call.
        /// </summary>
        public T GetWorker<T>() where T : class, new()
        {
            if (this._workers == null)
            {
                this._workers = new Dictionary<Type, object>();
            }
            object worker;
            if (!this._workers.TryGetValue(typeof(T), out worker))
            {
                worker = new T();
                this._workers[typeof(T)] = worker;
            }
            return (T)worker;
        }

        /// <summary>
        /// Records an error found in the document's data in the program's log, under logType
        /// (the kind of check that found it) and the document's file name.
        /// </summary>
        public void AddErr(string message, string logType)
        {
            Logger.Error("[" + logType + "] " + (this.FileName ?? this.Name) + ": " + message);
        }

        /// <summary>
        /// 文档中的单位工程
        /// </summary>
        public List<Dwgc> Dwgcs_Colleted
        {
            get
            {
                var list = new List<Dwgc>();
                this.ForEachElements<Dwgc>(list.Add, false, true);
                return list;
            }
        }

        /// <summary>
        /// 文档的交换 XML：元素 Dwgc（Name 为文档名，TempIndex 为 0，当前工程文件），其下每个单位工程各有
        /// ZLCLInfos/ZlSbInfos/ClInfos/ClInfo（主要材料表中类别为辅材的行）、ZGCLInfos/ZgSbInfos/ClInfos/ClInfo（其余的行）、
        /// JJCLInfos/JjSbInfos（LB 为 主要加工、辅助加工 各一，其下 ListGcMxItem 为加工材料表中该类别的行），
        /// 各部分的 Name 为单位工程名。建好的 XML 记为 DwgsGetProject.Value
        /// </summary>
        public System.Xml.Linq.XElement GetDwgcElements()
        {
            Func<object, string, System.Xml.Linq.XElement> row = (item, name) =>
            {
                var element = item is 材料.DwZyClSbItem sb ? sb.ToXElement() : new System.Xml.Linq.XElement(name);
                element.Name = name;
                return element;
            };
            var root = new System.Xml.Linq.XElement(nameof(Dwgc),
                new System.Xml.Linq.XAttribute(nameof(Name), this.Name ?? ""),
                new System.Xml.Linq.XAttribute("TempIndex", 0));
            foreach (var dwgc in Dwgcs_Colleted)
            {
                var zyRows = dwgc.DwgcZyClSbItems ?? new List<材料.DwZyClSbItem>();
                var jgRows = (IEnumerable<材料.DwJgclItem>)dwgc.JgclMatchHelper?.DwJgClItems ?? new List<材料.DwJgclItem>();
                var name = new System.Xml.Linq.XAttribute(nameof(Name), dwgc.Name ?? "");
                var jjcl = new System.Xml.Linq.XElement("JJCLInfos", name,
                    System.Linq.Enumerable.Select(new[] { 材料.DwJgclItem.主要加工, 材料.DwJgclItem.辅助加工 },
                        lb => new System.Xml.Linq.XElement("JjSbInfos", new System.Xml.Linq.XAttribute(nameof(材料.DwJgclItem.LB), lb),
                            System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(jgRows, x => x.LB == lb), x => row(x, 材料.XTag.ListGcMxItem)))));
                root.Add(
                    new System.Xml.Linq.XElement("ZLCLInfos", name,
                        new System.Xml.Linq.XElement("ZlSbInfos", new System.Xml.Linq.XElement(工具类.ImportHelper.ClInfos,
                            System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(zyRows, x => x.LB == "辅材"), x => row(x, "ClInfo"))))),
                    new System.Xml.Linq.XElement("ZGCLInfos", name,
                        new System.Xml.Linq.XElement("ZgSbInfos", new System.Xml.Linq.XElement(工具类.ImportHelper.ClInfos,
                            System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(zyRows, x => x.LB != "辅材"), x => row(x, "ClInfo"))))),
                    jjcl);
                dwgc.XElement = jjcl;
            }
            var xDocument = new System.Xml.Linq.XDocument(root);
            工具类.XDwgcDocument.Register(xDocument, this);
            工具类.DwgsGetProject.Value = root;
            return root;
        }

        [NonSerialized]
        private DocumentElementFilter _elementFilter;

        /// <summary> The filters the document's views apply (made on first read). </summary>
        public DocumentElementFilter getElementFilter()
        {
            return _elementFilter ?? (_elementFilter = new DocumentElementFilter());
        }

        /// <summary> 定额完整表达式（带 $ 符号）所在的字段名 </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string QuotaFullExpressDollarAndSign { get; set; } = "QuotaFullExpress$";

        /// <summary> The element list form the document shows now (set by the form when it opens). </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IFuatileBaseForm CurrentFuatileBaseForm { get; set; }

        /// <summary> 工序工料明细的材料及其类型（CxBiaoBeiging 记下） </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<ClItem> GxglMxItems { get; private set; } = new List<ClItem>();
        [System.Xml.Serialization.XmlIgnore]
        public 工序工料明细类型 GxglMxType { get; private set; }

        /// <summary>
        /// 把汇总项下的材料明细记为该类型的工序工料明细
        /// </summary>
        public void CxBiaoBeiging(List<ClItem> items, 工序工料明细类型 type)
        {
            this.GxglMxItems = new List<ClItem>(items);
            this.GxglMxType = type;
        }

        /// <summary>
        /// 材料明细的核实单价（SHDJ）取其单价（DJ）
        /// </summary>
        public void CxLoadClhzHlShdj(List<ClItem> items)
        {
            foreach (var item in items)
                item.SHDJ = item.DJ;
            this.IsModified = true;
        }

        [NonSerialized]
        private List<EngineerItem> _listEngineerItem;
        [NonSerialized]
        private List<CxXxjDbLibrary.XxjPriceItem> _listMachineSet;
        [NonSerialized]
        private List<CxXxjDbLibrary.XxjPriceItem> _listInfoPrice;

        /// <summary>
        /// The unit projects as the information-price choice reads them (tab, bill name, machine-shift use).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<EngineerItem> ListEngineerItem
        {
            get { return this._listEngineerItem ?? (this._listEngineerItem = new List<EngineerItem>()); }
            set { this._listEngineerItem = value; }
        }

        /// <summary>
        /// The machine-shift prices of the project's machine-shift file (Info.MachineSetFile).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<CxXxjDbLibrary.XxjPriceItem> ListMachineSet
        {
            get { return this._listMachineSet ?? (this._listMachineSet = new List<CxXxjDbLibrary.XxjPriceItem>()); }
            set { this._listMachineSet = value; }
        }

        /// <summary>
        /// The information prices of the project's information-price file (Info.InformationFile).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<CxXxjDbLibrary.XxjPriceItem> ListInfoPrice
        {
            get { return this._listInfoPrice ?? (this._listInfoPrice = new List<CxXxjDbLibrary.XxjPriceItem>()); }
            set { this._listInfoPrice = value; }
        }
    }
}
