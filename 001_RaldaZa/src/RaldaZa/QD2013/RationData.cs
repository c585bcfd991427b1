using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon.Interface;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 定额数据:定额库的一条定额(编号、名称、单位、单价、人材机费用)及其人材机组成
    /// </summary>
    public class RationData : IRationData, System.ComponentModel.IListSource
    {
        private readonly List<IMaterialData> _materials = new List<IMaterialData>();

        public string ID { get; set; }
        public string BH { get; set; }
        public string MC { get; set; }
        public string DW { get; set; }
        public double DJ { get; set; }
        public string LB { get; set; }
        /// <summary>
        /// 工作内容
        /// </summary>
        public string GZNR { get; set; }
        /// <summary>
        /// 单位系数
        /// </summary>
        public int DWXS { get; set; }
        public string SpecialtyName { get; set; }
        public int CatalogId { get; set; }

        /// <summary>
        /// 人材机组成
        /// </summary>
        public List<IMaterialData> Materials
        {
            get { return _materials; }
        }

        /// <summary>
        /// 定额库定额表(ID、RATCATID、BH、MC、HASH、DW、RATE、BASEPRICE、RGF...)中的一行
        /// </summary>
        public int Id { get; set; }
        public int RatCatId { get; set; }
        public string ParentId { get; set; }
        public string RationBh { get; set; }
        public string RationMc { get; set; }
        public string RationHash { get; set; }
        public string RationUnit { get; set; }
        public string RationJg { get; set; }
        public string RationSingleJg { get; set; }
        public string RationRgfjj { get; set; }
        public string RationClfjj { get; set; }
        public string RationJxfjj { get; set; }
        public string RationGlfjj { get; set; }
        public string RationLrfjj { get; set; }
        public string RationRglr { get; set; }
        public string RationJxlr { get; set; }
        public string RationJkfjj { get; set; }
        public string RationSbfjj { get; set; }
        public string RationDqfjj { get; set; }
        public string PzSfjjfjj { get; set; }
        public string Zrr { get; set; }
        public string Jss { get; set; }
        public string Shr { get; set; }
        public int JdHeTai { get; set; }
        public string RationType { get; set; }
        public string RationCondition { get; set; }
        public string RationNote { get; set; }
        public string RationChangeKeff { get; set; }
        public string RationChangeVal { get; set; }
        public string RationRemark1 { get; set; }
        public string RationRemark2 { get; set; }
        public string RationRemark3 { get; set; }

        /// <summary>
        /// 定额表 CONDITION 列（简要读法下代替 RationCondition）
        /// </summary>
        public string RationValue { get; set; }

        /// <summary>
        /// 定额表 RATPROVALUE 列
        /// </summary>
        public string RatProValue { get; set; }

        /// <summary>
        /// 定额表 LADDERINFOS 列
        /// </summary>
        public string LadderInfos { get; set; }

        /// <summary>
        /// 数量关联费用（定额表 FEELINKEDRULES 列）
        /// </summary>
        public string FeeLinkedRules { get; set; }

        /// <summary>
        /// 可选子项（定额表 KXITEMRULES 列）
        /// </summary>
        public string KxItemRules { get; set; }

        /// <summary>
        /// 工程项目: the project item the ration data stands for (read as rationData.XmItem beside the
        /// ration-list helpers); null when it was read for no item
        /// </summary>
        public RaldaZa.QD2013.Model.XmItem XmItem { get; set; }

        /// <summary>
        /// 从定额数据中获取工程项目: the project item the data stands for (XmItem), whatever document is given
        /// </summary>
        public RaldaZa.QD2013.Model.XmItem GetXmItem(RaldaZa.QD2013.Model.Document document)
        {
            return this.XmItem;
        }

        /// <summary> 工程量 </summary>
        public double Gcgzl { get; set; }

        /// <summary>
        /// The rations this one brings, by code: itself.
        /// </summary>
        public Dictionary<string, RationData> GetRationDatas()
        {
            return new Dictionary<string, RationData> { { this.BH ?? "", this } };
        }

        /// <summary>
        /// 子目: the rations a batch step (批量替换定额子目) found and works on
        /// </summary>
        public List<RaldaZa.QD2013.Model.XmItem> Data
        {
            get { return _data; }
        }

        private readonly List<RaldaZa.QD2013.Model.XmItem> _data = new List<RaldaZa.QD2013.Model.XmItem>();
    
        /// <summary>
        /// 补充定额（用户自定义定额库）的种类
        /// </summary>
        public const string CustomListRation = "CustomListRation";

        /// <summary>
        /// 定额的文字表示：[专业][编号]名称单位
        /// </summary>
        public string txtRationData { get; set; }

        /// <summary>
        /// 数据目录名（如 "CustomRation"）
        /// </summary>
        public string rationData { get; set; }

        /// <summary>
        /// 工程量类型的匹配（系数文字规范时查找替换项）
        /// </summary>
        public System.Text.RegularExpressions.Match GclxMatch { get; set; } = System.Text.RegularExpressions.Match.Empty;

        /// <summary>
        /// 把 source 的定额编号、名称、单位、单价、工作内容、专业及定额库行的各值放进这份定额数据
        /// </summary>
        public void PokeData(RationData source)
        {
            if (source == null)
                return;
            this.ID = source.ID; this.BH = source.BH; this.MC = source.MC; this.DW = source.DW; this.DJ = source.DJ; this.LB = source.LB;
            this.GZNR = source.GZNR; this.SpecialtyName = source.SpecialtyName; this.CatalogId = source.CatalogId;
            this.Id = source.Id; this.RatCatId = source.RatCatId; this.RationBh = source.RationBh; this.RationMc = source.RationMc;
            this.RationUnit = source.RationUnit; this.RationSingleJg = source.RationSingleJg; this.RationRgfjj = source.RationRgfjj;
            this.RationClfjj = source.RationClfjj; this.RationJxfjj = source.RationJxfjj;
        }

        /// <summary>
        /// 这条定额的记录（序号与编号）
        /// </summary>
        public RaldaZa.QD2013.BaseNavigation.SingleListRationRecordData GetSingleListRationData()
        {
            return new RaldaZa.QD2013.BaseNavigation.SingleListRationRecordData { Id = this.Id, RaId = this.BH ?? this.RationBh };
        }

        public RationData()
        {
        }

        /// <summary>
        /// The rations of a unit project, to be converted into another: its items (all of them with withItems).
        /// </summary>
        public RationData(RaldaZa.QD2013.Model.Dwgc dwgc, bool withItems, bool onlySelected)
        {
            if (dwgc == null || !withItems)
                return;
            foreach (RaldaZa.QD2013.Model.XmItem item in dwgc.XmItems)
            {
                if (!onlySelected || item.IsSelected != 0)
                    _data.Add(item);
            }
        }

        /// <summary>
        /// 建筑分类: the fee kinds a refresh in 单独取费 mode is limited to (人工费, 材料费, 施工机具使用费).
        /// </summary>
        public static readonly uint[] JZFL_TYPES = new uint[] { 1, 2, 3 };

        /// <summary>
        /// The text of a file that comes with the program (a path beside the program or a full path); null when there is none.
        /// </summary>
        public static string LoadSingleInnerFile(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            string path = System.IO.Path.IsPathRooted(name) ? name : System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, name);
            return System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path) : null;
        }

        private System.Data.DataTable _table;

        /// <summary>
        /// 作为表的定额数据：库中定额的行（列为库的定额字段）
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public System.Data.DataTable Table
        {
            get { return this._table ?? (this._table = new System.Data.DataTable()); }
            set { this._table = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public System.Data.DataRowCollection Rows
        {
            get { return this.Table.Rows; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public System.Data.DataColumnCollection Columns
        {
            get { return this.Table.Columns; }
        }

        bool System.ComponentModel.IListSource.ContainsListCollection
        {
            get { return false; }
        }

        System.Collections.IList System.ComponentModel.IListSource.GetList()
        {
            return ((System.ComponentModel.IListSource) this.Table).GetList();
        }
    }
}
