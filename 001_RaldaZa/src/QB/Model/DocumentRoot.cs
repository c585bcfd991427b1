using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using QB.Fx;

namespace QB.Model
{
    /// <summary>
    /// Root of a saved estimate: tender and bid documents, bidders, and named calculation results
    /// with a record of which results have changed.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    [DataContract]
    public partial class DocumentRoot : BindableBase
    {
        // 计算结果数据寄存区
        Dictionary<string, decimal> calcDict;

        // 标记发生过改变的计算值名称
        HashSet<string> calcChangedHash;

        /// <summary>
        /// 招标文档集合
        /// </summary>
        ObservableCollection<Document> tbDocuments;
        /// <summary>
        /// 投标文档集合
        /// </summary>
        ObservableCollection<Document> zbDocuments;

        // 投标人集合
        ObservableCollection<Bidder> bidders;

        /// <summary>
        /// 计算公式的数据结果集合
        /// </summary>
        [DataMember]
        public Dictionary<string, decimal> CalcDict
        {

            get
            {
                return calcDict;
            }
            set
            {
                calcDict = value;
            }
        }

        [DataMember]
        public HashSet<string> CalcChangedHash
        {
            get
            {
                return calcChangedHash;
            }
            set
            {
                calcChangedHash = value;
            }
        }

        /// <summary>
        /// 招标文档集合
        /// </summary>
        [DataMember]
        public ObservableCollection<Document> TBDocuments
        {
            get
            {
                return tbDocuments;
            }
            set
            {
                tbDocuments = value;
            }
        }

        /// <summary>
        /// 投标文档集合
        /// </summary>
        [DataMember]
        public ObservableCollection<Document> ZBDocuments
        {
            get
            {
                return zbDocuments;
            }
            set
            {
                zbDocuments = value;
            }
        }

        /// <summary>
        /// 投标人集合
        /// </summary>
        [DataMember]
        public ObservableCollection<Bidder> Bidders
        {
            get
            {
                return bidders;
            }
            set
            {
                bidders = value;
            }
        }

        /// <summary>
        /// 不竞争费用名字
        /// </summary>
        [DataMember]
        public string NonCompateFeeTypeName { get; set; }

        /// <summary>
        /// A DataContract deserializer does not run this constructor, so after loading these fields
        /// hold only what the stream supplied.
        /// </summary>
        public DocumentRoot()
        {
            calcDict = new Dictionary<string, decimal>();
            calcChangedHash = new HashSet<string>();
            zbDocuments = new ObservableCollection<Document>();
            tbDocuments = new ObservableCollection<Document>();
            bidders = new ObservableCollection<Bidder>();
        }

        /// <summary>
        /// The program's models of this root (主要项目, 主要材料).
        /// </summary>
        public QB.Core.QbApplication Application
        {
            get { return new QB.Core.QbApplication(this); }
        }

        public void AddZBDocument(Document document)
        {
            document.Owner = zbDocuments;
            zbDocuments.Add(document);
        }
        public void RemoveZBDocument(Document document)
        {
            zbDocuments.Remove(document);
        }

        public void AddTBDocument(Document document)
        {
            tbDocuments.Add(document);
        }
        public void RemoveTBDocument(Document document)
        {
            tbDocuments.Remove(document);
        }


        /// <summary>
        /// 添加投标人
        /// </summary>
        public void AddBidder(Bidder bidder, bool isDefault = false)
        {
            // Inserting at 0 moves every existing bidder up one index, and Sync pairs bidders with
            // documents by index, so this changes which document each bidder's coefficient goes
            // to.
            if (isDefault)
            {
                bidders.Insert(0, bidder);
            }
            else
                bidders.Add(bidder);
        }

        /// <summary>
        /// 删除投标人
        /// </summary>
        public void RemoveBidder(Bidder bidder)
        {
            bidders.Remove(bidder);
        }

        /// <summary>
        /// 清空计算值改变集合，取消所有计算值的改变记录
        /// </summary>
        public void DefaultCalcChangedHash()
        {
            // Both methods swap in a new set instead of clearing the old one, so a set read
            // earlier through CalcChangedHash keeps its entries.
            calcChangedHash = new HashSet<string>();
        }
        public void ClearCalcChangedHash()
        {
            calcChangedHash = new HashSet<string>();
        }

        private decimal GetValue()
        {
            return 1;
        }


        /// <summary>
        /// 外部环境代码 xmfy.GetValue("建设工程消毒、灭菌、池、池消毒")
        /// </summary>
        public decimal? GetCalcValue(string name)
        {
            // Null means the name was never set, which callers can tell apart from a stored zero.
            if (CalcDict.ContainsKey(name))
                return CalcDict[name];
            return null;
        }
        /// <summary>
        /// 外部环境代码 xmfy.SetValue("建设工程消毒、灭菌、池、池消毒", 12.3m)
        /// </summary>
        public void SetCalcValue(string name, decimal value)
        {
            // A first write only stores the value. Only a later write of a different value marks
            // the name as changed, and writing the same value again does nothing.
            if (CalcDict.ContainsKey(name))
            {
                if (value != CalcDict[name])//只对发生变化的计算值进行记录
                {
                    CalcDict[name] = value;
                    this.SetCalcChangedHash(name);
                }
            }
            else
            {
                CalcDict.Add(name, value);
            }
        }

        public void SetCalcChangedHash(string name)
        {
            // Marking a name that is already in the set has no effect.
            if (!CalcChangedHash.Contains(name))
                CalcChangedHash.Add(name);
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
        }

        /// <summary>
        /// The document is a design template (设计模板), whose main-material settings may be edited
        /// (ZYCLSettingsViewModel.ShowDialog); false for a project's own document.
        /// </summary>
        [IgnoreDataMember]
        public bool IsDesignTemplate { get; set; }

        /// <summary>
        /// What the document is edited for (the catalog or project whose section summaries follow
        /// its changes); null when none.
        /// </summary>
        [IgnoreDataMember]
        public object AssignTo { get; set; }

        /// <summary>
        /// The root section of the tender's (first) document; null without one.
        /// </summary>
        [IgnoreDataMember]
        public Catalog Catalog
        {
            get { return TBDocuments.Count == 0 ? null : TBDocuments[0].RootCatalog; }
        }

        [NonSerialized]
        private DocumentZM zm;

        /// <summary>招标: the tender's title, code, documents and 招底.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public DocumentZM ZM
        {
            get { return zm ?? (zm = new DocumentZM(this)); }
        }

        /// <summary>The project file's id and whether it changed since it was saved.</summary>
        public DocumentInfo DocumentInfo { get; set; } = new DocumentInfo();

        /// <summary>The id of the stored document this root was read from.</summary>
        public string OldDocumentId { get; set; }

        /// <summary>Where the project came from (QDSZ_UpSet: from 清单设置, which cannot list tender documents).</summary>
        public string Upper { get; set; }

        /// <summary>The project's files, one for each tender document.</summary>
        public List<Document> Files { get; set; } = new List<Document>();
    }

}
