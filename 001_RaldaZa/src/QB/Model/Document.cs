using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Xml.Serialization;
using QB.Fx;

namespace QB.Model
{
    /// <summary>
    /// One tender or bid file: project header values, its root catalog, and the guideline version
    /// that DocumentRoot.CheckVer reads.
    /// </summary>
    [Serializable]
    [DataContract]
    [ComVisible(false)]
    public partial class Document : EntityBase
    {

        string key;

        string gcmc;                         //工程名称
        string jjlx;                       //得标价类型
        decimal zbkzj;                     //招标控制价或投标报价
        string jsjd;                       //计价阶段
        string tbr;                        //提标员
        string tbrmc;                      //姓名
        decimal tbzj;                      //提标造价
        string jsms;                       //计算描述
        decimal jgclf;                     //甲供材料费
        /// <summary>
        /// 文件名字-不含路径
        /// </summary>
        string fileName;
        /// <summary>
        /// 完整文件路径
        /// </summary>
        string fullFileName;
        /// <summary>
        /// 文件根目录
        /// </summary>
        Catalog rootCatalog;
        string guidelineVersion;
        /// <summary>
        /// 表格类型名字
        /// </summary>
        string activeExpansionViewName;
        /// <summary>
        /// 是否是复核模式
        /// </summary>
        bool isreview;
        /// <summary>
        /// 核验通过
        /// </summary>
        bool isPassVerify;
        Dictionary<Document, SameDataClass> isCatSameDic;
        /// <summary>
        /// Falls back to GCMC while no key is set, and setting null restores that fallback. Key is
        /// not a DataMember, so a loaded document uses GCMC until a key is set again.
        /// </summary>
        public string Key
        {
            get { return key == null ? this.GCMC : key; }
            set { key = value; }
        }

        /// <summary>
        /// 工程名称
        /// </summary>
        [DataMember]
        public string GCMC
        {
            get
            {
                return gcmc;
            }
            set
            {
                gcmc = value;
            }
        }

        /// <summary>
        /// 得标价类型
        /// </summary>
        [DataMember]
        public string JJLX
        {
            get
            {
                return jjlx;
            }
            set
            {
                jjlx = value;
            }
        }
        /// <summary>
        /// Ordinal comparison with ConstValue.PriceEntrance.标底; a null JJLX gives false.
        /// </summary>
        public bool IsDejj()
        {
            return jjlx == ConstValue.PriceEntrance.标底;
        }

        /// <summary>
        /// 招标控制价或投标报价
        /// </summary>
        [DataMember]
        public decimal ZBKZJ
        {
            get
            {
                return zbkzj;
            }
            set
            {
                zbkzj = value;
            }
        }

        /// <summary>
        /// 计价阶段
        /// </summary>
        [DataMember]
        public string JSJD
        {
            get
            {
                return jsjd;
            }
            set
            {
                jsjd = value;
            }
        }

        /// <summary>
        /// 提标员
        /// </summary>
        [DataMember]
        public string TBR
        {
            get
            {
                return tbr;
            }
            set
            {
                tbr = value;
            }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember]
        public string TBRMC
        {
            get
            {
                return tbrmc;
            }
            set
            {
                tbrmc = value;
            }
        }

        /// <summary>
        /// 提标造价
        /// </summary>
        [DataMember]
        public decimal TBZJ
        {
            get { return tbzj; }
            set { tbzj = value; }
        }

        /// <summary>
        /// 计算描述
        /// </summary>
        [DataMember]
        public string JSMS
        {
            get { return jsms; }
            set { jsms = value; }
        }

        /// <summary>
        /// 甲供材料费
        /// </summary>
        [DataMember]
        public decimal JGCLF
        {
            get { return jgclf; }
            set { jgclf = value; }
        }

        /// <summary>
        /// 文件名字-不含路径
        /// </summary>
        [DataMember]
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// 完整文件路径
        /// </summary>
        [DataMember]
        public string FullFileName
        {
            get { return fullFileName; }
            set { fullFileName = value; }
        }

        /// <summary>
        /// 文件根目录
        /// </summary>
        [DataMember]
        public Catalog RootCatalog
        {
            get { return rootCatalog; }
            set { rootCatalog = value; }
        }

        /// <summary>
        /// Stored as text. DocumentRoot.CheckVer reads it as Int32 and ignores values that do not
        /// parse, so a document with such a value never fails the version check.
        /// </summary>
        [DataMember]
        public string GuidelineVersion
        {
            get
            {
                return guidelineVersion;
            }
            set
            {
                guidelineVersion = value;
            }
        }

        /// <summary>
        /// Same effect as setting RootCatalog.
        /// </summary>
        public void SetRootCatalog(Catalog catalog)
        {
            rootCatalog = catalog;
        }

        /// <summary>
        /// 表格类型名字
        /// </summary>
        [DataMember]
        public string ActiveExpansionViewName
        {
            get
            {
                return activeExpansionViewName;
            }
            set
            {
                activeExpansionViewName = value;
            }
        }

        /// <summary>
        /// 是否是复核模式
        /// </summary>
        [DataMember]
        public bool Enterreview
        {
            get
            {
                return isreview;
            }
            set
            {
                isreview = value;
            }
        }



        /// <summary>
        /// 核验是否通过
        /// </summary>
        [DataMember]
        public bool IsPassVerify
        {
            get
            {
                return isPassVerify;
            }
            set
            {
                isPassVerify = value;
            }
        }

        /// <summary>
        /// Not a DataMember, so DataContract serialization leaves it out.
        /// </summary>
        public Dictionary<Document, SameDataClass> IsCatSameDic
        {
            get
            {
                if (isCatSameDic == null)
                    isCatSameDic = new Dictionary<Document, SameDataClass>();
                return isCatSameDic;
            }
            set
            {
                isCatSameDic = value;
            }
        }

        public Document()
        {
        }

        /// <summary>
        /// 交换文件的完整路径 the document was read from (ParseService.Parse).
        /// </summary>
        [DataMember]
        public string XmlPath { get; set; }

        /// <summary>
        /// 基本信息 and 评标信息 of the document by name (an absent name reads as "").
        /// </summary>
        public InformationTable BasicInformation { get; set; } = new InformationTable();

        public InformationTable EvaluationInformationDictionary { get; set; } = new InformationTable();

        /// <summary>
        /// The unit code (单位编码) the document's materials are classed under (IJjFile.IsCLLBByUnitCode).
        /// </summary>
        [IgnoreDataMember]
        public string InputUnitCode { get; set; }

        /// <summary>
        /// 人工单位: the unit labour rows are counted in; 工日 unless set.
        /// </summary>
        [IgnoreDataMember]
        public string rgdwStr { get; set; } = "工日";

        /// <summary>
        /// The main materials chosen in the main-material list (ZYCLItemListViewModel.DoPrFilter).
        /// </summary>
        [IgnoreDataMember]
        public List<IClItem> ClItems { get; set; }

        /// <summary>
        /// The main items and main materials the settings window shows (ZYXM2, ZYCL2); null when the
        /// document holds none.
        /// </summary>
        [IgnoreDataMember]
        public QB.Core.Dto.CorData CorData { get; set; }

        /// <summary>
        /// What a checker extracted from the file (DefaultBiddingChecker: the units' price rows).
        /// </summary>
        [IgnoreDataMember]
        public object ParseResult { get; set; }

        /// <summary>
        /// The file's total price: the sum of its bill items' totals (HJ); msg tells that every unit was summed.
        /// </summary>
        /// <summary>
        /// The bidding the document is a file of.
        /// </summary>
        public Bidding Bidding { get; set; }

        private string _documentName;

        /// <summary>
        /// The file's name in its bidding (材料表, 安全文明费明细表, …): as set, else the file name without extension.
        /// </summary>
        public string DocumentName
        {
            get { return _documentName ?? System.IO.Path.GetFileNameWithoutExtension(FileName ?? ""); }
            set { _documentName = value; }
        }

        /// <summary>
        /// The parsed rows of the bidding's files, per file.
        /// </summary>
        public Dictionary<Document, object> DocumentParseResult { get; } = new Dictionary<Document, object>();

        /// <summary>
        /// The document's catalogs by path.
        /// </summary>
        public DocumentBindingData BindingData { get { return new DocumentBindingData(this); } }

        public decimal GetTotalPrice(out string msg)
        {
            msg = "所有文件均已汇总";
            decimal total = 0m;
            CollectTotal(RootCatalog, ref total);
            return total;
        }

        private static void CollectTotal(Catalog catalog, ref decimal total)
        {
            if (catalog == null)
                return;
            if (catalog.XmItems != null)
                foreach (XmItem item in catalog.XmItems)
                    total += item.HJ;
            if (catalog.Catalogs != null)
                foreach (Catalog child in catalog.Catalogs)
                    CollectTotal(child, ref total);
        }
        /// <summary>
        /// 单项工程: the catalogs directly under the root (DXGC); each one's Catalogs are its unit
        /// works (DWGC).
        /// </summary>
        [IgnoreDataMember]
        public List<Catalog> ZYGCs
        {
            get { return RootCatalog?.Catalogs ?? new List<Catalog>(); }
        }

        /// <summary>The document's report workbook (its tables), null until one is read.</summary>
        [IgnoreDataMember]
        public WorkBook CurWorkbook { get; set; }

        /// <summary>The stored document's data (JSON of its project root).</summary>
        [IgnoreDataMember]
        public string DocumentData { get; set; }

        /// <summary>The id of the stored document.</summary>
        [IgnoreDataMember]
        public string FileId { get; set; }

        /// <summary>The tender document's settings (its bills).</summary>
        [IgnoreDataMember]
        public DocumentSettings DocumentSettings { get; set; } = new DocumentSettings();

        /// <summary>Every 招底 row of the document is ticked.</summary>
        [IgnoreDataMember]
        public bool IsSelected { get; set; }

        /// <summary>The list the document is in (a root's ZBDocuments).</summary>
        [IgnoreDataMember]
        [Newtonsoft.Json.JsonIgnore]
        public ICollection<Document> Owner { get; set; }

        /// <summary>The document's file (its full file name).</summary>
        public string Path
        {
            get { return FullFileName; }
        }

        private List<DocumentImage> images;
        private List<DocumentParameter> parameters;

        /// <summary>The images the document carries.</summary>
        public List<DocumentImage> GetImages()
        {
            return images ?? (images = new List<DocumentImage>());
        }

        /// <summary>The named parameters the document carries.</summary>
        public List<DocumentParameter> GetParameters()
        {
            return parameters ?? (parameters = new List<DocumentParameter>());
        }

        private List<Document> zbgcs;

        /// <summary>
        /// 招标工程: the documents a tender export writes; the document itself unless set.
        /// </summary>
        [IgnoreDataMember]
        public List<Document> ZBGCs
        {
            get { return zbgcs ?? new List<Document> { this }; }
            set { zbgcs = value; }
        }

        private DocumentProject _project = new DocumentProject();

        /// <summary>
        /// The project the document was loaded as: whether it is a tender's (招标) project, the
        /// path of its file and where it was last read from.
        /// </summary>
        public DocumentProject Project
        {
            get { return _project; }
            set { _project = value; }
        }
    }

    [Serializable]
    [ComVisible(false)]
    public class SameDataClass
    {
        bool isCatSame;
        bool isAdwqf;
        public bool IsCatSame
        {
            get { return isCatSame; }
            set { isCatSame = value; }
        }

        public bool IsAdwqf//是否安徽文峭法
        {
            get { return isAdwqf; }
            set { isAdwqf = value; }
        }
    }
}
