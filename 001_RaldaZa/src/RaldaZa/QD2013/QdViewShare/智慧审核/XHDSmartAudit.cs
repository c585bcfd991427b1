using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;

namespace RaldaZa.QD2013.QdViewShare.智慧审核
{
    #region 工程对比节点类信息
    /// <summary>
    /// Nodes form a tree only through ParentID pointing at another node's ID. Nothing here checks
    /// that the parent exists or that IDs are unique. NodeType holds the level as text ("0" to
    /// "4"), so compare it as a string or parse it first. Both weight counts are 0 until they are
    /// set.
    /// </summary>
    public class CompareNode
    {
        /// <summary>
        /// 节点Id
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 父节点Id
        /// </summary>
        public string ParentID { get; set; }
        /// <summary>
        /// 层级(0:类别,1:工程专业,2:专业分部,3:分部分项,4:子目)
        /// </summary>
        public string NodeType { get; set; }
        /// <summary>
        /// 工程名称
        /// </summary>
        public string ProjectName { get; set; }
        /// <summary>
        /// 参数名称
        /// </summary>
        public string Parameter { get; set; }
        /// <summary>
        /// 当前参数值
        /// </summary>
        public string CurrentParameterValue { get; set; }
        /// <summary>
        /// 匹配参数值
        /// </summary>
        public string MatchParameterValue { get; set; }
        /// <summary>
        /// 精确匹配个数
        /// </summary>
        public int PreciseWeight { get; set; }
        /// <summary>
        /// 模糊匹配个数
        /// </summary>
        public int FuzzyWeight { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 节点Id(同 <see cref="ID"/>)
        /// </summary>
        public string Id { get { return ID; } set { ID = value; } }
        /// <summary>
        /// 父节点Id(同 <see cref="ParentID"/>)
        /// </summary>
        public string Pid { get { return ParentID; } set { ParentID = value; } }
        /// <summary>
        /// 序号
        /// </summary>
        public int XuHao { get; set; }
        /// <summary>
        /// 区域基准匹配结果
        /// </summary>
        public string qyjzpbjg { get; set; }
        /// <summary>
        /// 匹配位置
        /// </summary>
        public string jpwz { get; set; }
        /// <summary>
        /// 精准度
        /// </summary>
        public string jzd { get; set; }
        /// <summary>
        /// 数据来源("1" 为本工程，其余为匹配到的工程)
        /// </summary>
        public string DataSource { get; set; }
        /// <summary>
        /// 父节点
        /// </summary>
        public CompareNode parent { get; set; }

        public CompareNode()
        {
        }

        /// <summary>
        /// 由匹配结果的一个 JSON 对象建立节点，键名为属性名的首字母小写形式，没有 pid 的节点为根("0")
        /// </summary>
        public CompareNode(JObject node)
        {
            ID = node.Value<string>("id");
            ParentID = node.Value<string>("pid") ?? "0";
            NodeType = node.Value<string>("nodeType");
            ProjectName = node.Value<string>("projectName");
            Parameter = node.Value<string>("parameter");
            CurrentParameterValue = node.Value<string>("currentParameterValue");
            MatchParameterValue = node.Value<string>("matchParameterValue");
            PreciseWeight = node.Value<int?>("preciseWeight") ?? 0;
            FuzzyWeight = node.Value<int?>("fuzzyWeight") ?? 0;
            Remark = node.Value<string>("remark");
            XuHao = node.Value<int?>("xuHao") ?? 0;
            qyjzpbjg = node.Value<string>("qyjzpbjg");
            jpwz = node.Value<string>("jpwz");
            jzd = node.Value<string>("jzd");
            DataSource = node.Value<string>("dataSource");
        }

        /// <summary>
        /// 复制一个节点，并给它指定数据来源
        /// </summary>
        public CompareNode(CompareNode node, string dataSource)
        {
            ID = node.ID;
            ParentID = node.ParentID;
            NodeType = node.NodeType;
            ProjectName = node.ProjectName;
            Parameter = node.Parameter;
            CurrentParameterValue = node.CurrentParameterValue;
            MatchParameterValue = node.MatchParameterValue;
            PreciseWeight = node.PreciseWeight;
            FuzzyWeight = node.FuzzyWeight;
            Remark = node.Remark;
            XuHao = node.XuHao;
            qyjzpbjg = node.qyjzpbjg;
            jpwz = node.jpwz;
            jzd = node.jzd;
            parent = node.parent;
            DataSource = dataSource;
        }

        /// <summary>
        /// 按列名取属性值(列的 FieldName 即属性名)，没有该属性时为 null
        /// </summary>
        public object GetValue(string fieldName)
        {
            var property = GetType().GetProperty(fieldName);
            return property == null ? null : property.GetValue(this, null);
        }
    }
    #endregion

    #region 智慧审核费用模型类
    /// <summary>
    /// 智慧审核费用模型类
    /// </summary>
    public class SmartAuditModel
    {
        /// <summary>
        /// 工程总价
        /// </summary>
        public Gcregion Gczj { get; set; }
        /// <summary>
        /// 分部分项工程费
        /// </summary>
        public Gcregion Fbfxgcf { get; set; }
        /// <summary>
        /// 措施项目费
        /// </summary>
        public Gcregion Csxmf { get; set; }
        /// <summary>
        /// 其它项目费
        /// </summary>
        public Gcregion Qtxmf { get; set; }
    }
    #endregion

    #region ===============智慧审核治理树形费用节点类(费用费用)===============
    /// <summary>
    /// 智慧审核治理树形费用节点类
    /// </summary>
    public class Gcregion
    {
        #region ====属性列表====
        /// <summary>
        /// Every range bound and result below is kept as raw text with no parsing or checks.
        /// Readers must parse these values themselves and handle null, empty or non-numeric text.
        /// Nothing keeps a minimum at or below its maximum.
        /// </summary>
        private string _path;
        private string _xmnr;
        private string _dw;
        private string _lzb;
        private string _pmzb;
        private RaldaZa.QD2013.Model.GcCatalog _catalog;
        private string _L_MinValue;
        private string _L_MaxValue;
        private string _J_MinValue;
        private string _J_MaxValue;
        /// <summary>
        /// Neither result is computed in this class. Whoever changes LMinValue, LMaxValue,
        /// JMinValue or JMaxValue must also reset the matching result, or the colour flag goes
        /// stale.
        /// </summary>
        private string _L_Result;
        private string _J_Result;
        private string _id;
        /// <summary>
        /// A node is linked twice, once by Parent_ID and once by its parent's Childrens list.
        /// Nothing here keeps the two in step, so update both when a node is moved.
        /// </summary>
        private string _parent_id;
        private string _Var;
        private string _Level;
        /// <summary>
        /// Stored as a Boolean although its summary speaks of 1 and 0. It defaults to false, so a
        /// new node is not shown until the flag is set.
        /// </summary>
        private Boolean _IsShow;
        /// <summary>
        /// Held as text here, while GcregionDetail.Lb is an int, so comparing the two needs a
        /// conversion.
        /// </summary>
        private string _lb;
        /// <summary>
        /// Stays null until assigned. A leaf may carry either null or an empty list, so check for
        /// null before iterating.
        /// </summary>
        private List<Gcregion> _childrens;
        /// <summary>
        /// Defaults to 0, and nothing in this class assigns or increments it. A value of 0
        /// therefore means no identifier has been given yet.
        /// </summary>
        private long _ident;//标识 Ident 字段是递增的ID，自动生成的，为空
        /// <summary>
        /// Path 路径 一般为ID
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// 主材料内容
        /// </summary>
        public string Xmnr
        {
            get { return _xmnr; }
            set { _xmnr = value; }
        }

        /// <summary>
        /// 单位 单位 主材材料
        /// </summary>
        public string Dw
        {
            get { return _dw; }
            set { _dw = value; }
        }
        /// <summary>
        /// 临折比
        /// </summary>
        public string Lzb
        {
            get { return _lzb; }
            set { _lzb = value; }
        }
        /// <summary>
        /// 品目折比
        /// </summary>
        public string Pmzb
        {
            get { return _pmzb; }
            set { _pmzb = value; }
        }
        /// <summary>
        /// 价格要素实体
        /// </summary>
        public RaldaZa.QD2013.Model.GcCatalog catalog
        {
            get { return _catalog; }
            set { _catalog = value; }
        }
        /// <summary>
        /// 临风险清单下限值
        /// </summary>
        public string LMinValue
        {
            get { return _L_MinValue; }
            set { _L_MinValue = value; }
        }
        /// <summary>
        /// 临风险清单上限
        /// </summary>
        public string LMaxValue
        {
            get { return _L_MaxValue; }
            set { _L_MaxValue = value; }
        }
        /// <summary>
        /// 竞争风险清单下限值
        /// </summary>
        public string JMinValue
        {
            get { return _J_MinValue; }
            set { _J_MinValue = value; }
        }
        /// <summary>
        /// 竞争风险清单上限值
        /// </summary>
        public string JMaxValue
        {
            get { return _J_MaxValue; }
            set { _J_MaxValue = value; }
        }
        /// <summary>
        /// 临风险比在范围内则显示绿色否则变红色 
        /// </summary>
        public string LResult
        {
            get { return _L_Result; }
            set { _L_Result = value; }
        }
        /// <summary>
        /// 竞争风险比在范围内则显示绿色否则变红色 
        /// </summary>
        public string JResult
        {
            get { return _J_Result; }
            set { _J_Result = value; }
        }
        /// <summary>
        /// ID 
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Parent_id 父节点ID
        /// </summary>
        public string Parent_ID
        {
            get { return _parent_id; }
            set { _parent_id = value; }
        }
        /// <summary>
        /// 明细节点的值
        /// </summary>
        public string Var
        {
            get { return _Var; }
            set { _Var = value; }
        }
        /// <summary>
        /// 层级关系
        /// </summary>
        public string Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        /// <summary>
        /// 在治理单位价格要素中是否显示 1表示显示 0 表示不显示
        /// </summary>
        public Boolean IsShow
        {
            get { return _IsShow; }
            set { _IsShow = value; }
        }
        /// <summary>
        /// 9:专业分部
        /// </summary>
        public String Lb
        {
            get { return _lb; }
            set { _lb = value; }
        }
        /// <summary>
        /// 表示Children节点列表标识
        /// </summary>
        public List<Gcregion> Childrens
        {
            // Returns the stored list itself, so adding to or removing from it changes this node's
            // children directly.
            get { return _childrens; }
            set { _childrens = value; }
        }
        /// <summary>
        /// 标识 Ident 字段是递增的ID，自动生成的，为空
        /// </summary>
        public long Ident
        {
            get { return _ident; }
            set { _ident = value; }
        }
        #endregion
        /// <summary>
        /// 按列名取属性值(列的 FieldName 即属性名)，没有该属性时为 null
        /// </summary>
        public object GetValue(string fieldName)
        {
            var property = GetType().GetProperty(fieldName);
            return property == null ? null : property.GetValue(this, null);
        }
        /// <summary>
        /// 节点Id(同 <see cref="ID"/>)
        /// </summary>
        public string id { get { return ID; } set { ID = value; } }
        /// <summary>
        /// 父节点Id(同 <see cref="Parent_ID"/>)
        /// </summary>
        public string pid { get { return Parent_ID; } set { Parent_ID = value; } }
        /// <summary>
        /// 层级(同 <see cref="Level"/>)
        /// </summary>
        public string level { get { return Level; } set { Level = value; } }
        /// <summary>
        /// 子节点(同 <see cref="Childrens"/>)
        /// </summary>
        public List<Gcregion> children { get { return Childrens; } set { Childrens = value; } }
        /// <summary>
        /// 转换编码
        /// </summary>
        public string transCode { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 审核结果
        /// </summary>
        public string result { get; set; }
        /// <summary>
        /// 原审核结果
        /// </summary>
        public string oldResult { get; set; }
        /// <summary>
        /// 有效性
        /// </summary>
        public string validity { get; set; }
        /// <summary>
        /// 索引
        /// </summary>
        public int index { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public string xuhao { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 使用层级
        /// </summary>
        public string useLevel { get; set; }
        /// <summary>
        /// 是否加粗显示
        /// </summary>
        public string showBold { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public string color { get; set; }
        /// <summary>
        /// 清单类型(分部分项、钢筋量等)
        /// </summary>
        public string listType { get; set; }
        /// <summary>
        /// 是否参与计算(0 不参与)
        /// </summary>
        public int iscalc { get; set; }
        /// <summary>
        /// 是否展开
        /// </summary>
        public string expand { get; set; }
        /// <summary>
        /// 是否选中("1" 为选中)
        /// </summary>
        public string selected { get; set; }
        /// <summary>
        /// 标准工程量
        /// </summary>
        public string num { get; set; }
        /// <summary>
        /// 指标最小值
        /// </summary>
        public string zzmin { get; set; }
        /// <summary>
        /// 指标最大值
        /// </summary>
        public string zzmax { get; set; }
        /// <summary>
        /// 指标范围
        /// </summary>
        public string zzrange { get; set; }
        /// <summary>
        /// 计划工时
        /// </summary>
        public string jhgs { get; set; }
        /// <summary>
        /// 计划工程量
        /// </summary>
        public string jhgcl { get; set; }
        /// <summary>
        /// 行业用途
        /// </summary>
        public string hyyt { get; set; }
        /// <summary>
        /// 分部
        /// </summary>
        public string fb { get; set; }
        /// <summary>
        /// 施工机具接口
        /// </summary>
        public string sgjjjk { get; set; }
        /// <summary>
        /// 地方类型
        /// </summary>
        public string dftype { get; set; }
        /// <summary>
        /// 审核条例
        /// </summary>
        public string shty { get; set; }
        /// <summary>
        /// 影响
        /// </summary>
        public string effect { get; set; }
        /// <summary>
        /// 耗时
        /// </summary>
        public string timeSpent { get; set; }
        /// <summary>
        /// 是否取费
        /// </summary>
        public string isQfg { get; set; }
        /// <summary>
        /// 是否汇总
        /// </summary>
        public string isSum { get; set; }
        /// <summary>
        /// 是否汇总清单
        /// </summary>
        public string isSumList { get; set; }
        /// <summary>
        /// 是否审核
        /// </summary>
        public string isAudit { get; set; }
        /// <summary>
        /// 法定排序码
        /// </summary>
        public string legalSortCode { get; set; }
        /// <summary>
        /// 子链接Id
        /// </summary>
        public string cLinkId { get; set; }
        /// <summary>
        /// 父链接Id
        /// </summary>
        public string fHLinkId { get; set; }
        /// <summary>
        /// 平均值
        /// </summary>
        public string favg { get; set; }
        /// <summary>
        /// 平米分类编码
        /// </summary>
        public string pmflbm { get; set; }
        /// <summary>
        /// 父节点
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Gcregion parent { get; set; }
        /// <summary>
        /// 行规则明细
        /// </summary>
        public object rowRuleDetails { get; set; }

        /// <summary>
        /// 深拷贝节点列表(连同子节点)，拷贝的 parent 指向拷贝中的上级节点
        /// </summary>
        public static List<Gcregion> CloneGcregionList(List<Gcregion> list)
        {
            return CloneGcregionList(list, null);
        }

        private static List<Gcregion> CloneGcregionList(List<Gcregion> list, Gcregion parent)
        {
            if (list == null)
            {
                return null;
            }
            var clones = new List<Gcregion>();
            foreach (var node in list)
            {
                var clone = (Gcregion)node.MemberwiseClone();
                clone.parent = parent ?? node.parent;
                clone.children = CloneGcregionList(node.children, clone);
                clones.Add(clone);
            }
            return clones;
        }

        /// <summary>
        /// 去掉没有结果(空、"0"、"─")且没有留下子节点的节点；留下的节点的子节点同样过滤
        /// </summary>
        public static List<Gcregion> FilterEmptyNodesRecursive(List<Gcregion> nodes)
        {
            var kept = new List<Gcregion>();
            foreach (var node in nodes)
            {
                if (node.children != null && node.children.Count > 0)
                {
                    node.children = FilterEmptyNodesRecursive(node.children);
                }
                bool hasResult = !(string.IsNullOrEmpty(node.result) || node.result == "0" || node.result == "─");
                if (hasResult || (node.children != null && node.children.Count > 0))
                {
                    kept.Add(node);
                }
            }
            return kept;
        }
    }
    #endregion
    #region ===============智慧审核项目治理人材机钢材分部【详细属性】===============
    /// <summary>
    /// 智慧审核明细属性
    /// </summary>
    public class GcregionDetail
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string Code { get { return _code; } set { _code = value; } }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get { return _name; } set { _name = value; } }
        /// <summary>
        /// 工作内容
        /// </summary>
        public string Gztz { get { return _gztz; } set { _gztz = value; } }
        /// <summary>
        /// 单位
        /// </summary>
        public string Dw { get { return _dw; } set { _dw = value; } }
        /// <summary>
        /// 工程量
        /// </summary>
        public string Gcl { get { return _gcl; } set { _gcl = value; } }
        /// <summary>
        /// 单价
        /// </summary>
        public string Dj { get { return _dj; } set { _dj = value; } }
        /// <summary>
        /// 合计
        /// </summary>
        public string Hj { get { return _hj; } set { _hj = value; } }
        /// <summary>
        /// Path Path Sum编号主键Id集合 ；类似：2,8,11
        /// </summary>
        public string TreePath { get { return _treepath; } set { _treepath = value; } }
        /// <summary>
        /// 清材规格
        /// </summary>
        public string ClGg { get { return _clgg; } set { _clgg = value; } }
        /// <summary>
        /// 类别
        /// </summary>
        public int Lb { get { return _lb; } set { _lb = value; } }
        #region ====属性列表====
        /// <summary>
        /// 编号
        /// </summary>
        private string _code;
        /// <summary>
        /// 名称
        /// </summary>
        private string _name;
        /// <summary>
        /// 工作内容
        /// </summary>
        private string _gztz;
        /// <summary>
        /// 单位
        /// </summary>
        private string _dw;
        /// <summary>
        /// 工程量
        /// </summary>
        private string _gcl;
        /// <summary>
        /// 单价
        /// </summary>
        private string _dj;
        /// <summary>
        /// 合计
        /// </summary>
        private string _hj;
        /// <summary>
        /// Path Path Sum编号主键Id集合 ；类似：2,8,11
        /// </summary>
        private string _treepath;
        /// <summary>
        /// 清材规格
        /// </summary>
        private string _clgg;
        /// <summary>
        /// 类别
        /// </summary>
        private int _lb;
        #endregion
    }
    #endregion
}
