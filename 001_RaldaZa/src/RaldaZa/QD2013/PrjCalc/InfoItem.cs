using System;
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Model;
using System.Linq;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// Extension helpers over a list of InfoGroup. Lookups compare names exactly, and groups are
    /// added at the end of the list.
    /// </summary>
    public static class InfoGroupExtension
    {
        /// <summary>
        /// 新建infoGroup并添加到list中，并返回infoGroup
        /// </summary>
        /// <param name="groups"></param>
        /// <returns></returns>
        public static InfoGroup NewGroup(this List<InfoGroup> groups)
        {
            var infoGroup = new InfoGroup();
            groups.Add(infoGroup);
            return infoGroup;
        }

        /// <summary>
        /// 查找infoGroup, 如果不存在则根据参数创建
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="name"></param>
        /// <param name="isCreate"></param>
        /// <returns></returns>
        public static InfoGroup FindOrCreate(this List<InfoGroup> groups, string name, bool isCreate, InfosGroupType aGroupType = InfosGroupType.Fbfxxm)
        {
            // A null or empty name returns null, and no group is created even when isCreate is
            // true.
            if (string.IsNullOrEmpty(name))
                return null;
            // The lookup matches on name only. aGroupType is used only as the type of a newly
            // created group.
            var item = groups.Find(g => g.Name == name);
            if (item == null && isCreate)
            {
                groups.Add(item = new InfoGroup() { Name = name, InfoGroupType = aGroupType });
            }
            return item;
        }

        /// <summary>
        /// 返回名称匹配的所有组中的item项
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="name"></param>
        /// <param name="isCreate"></param>
        /// <param name="aGroupType"></param>
        /// <returns></returns>
        public static List<InfoItem> FindOrCreateItems(this List<InfoGroup> groups, string name,bool isCreate = false,InfosGroupType aGroupType = InfosGroupType.All)
        {
            // The result is a new list, but it holds the same InfoItem instances as the groups,
            // not copies.
            var ret = new List<InfoItem>();
            if (string.IsNullOrEmpty(name))
                return ret;
            foreach(var item in groups)
            {
                if (item.Name == name)
                {
                    // InfosGroupType.All matches every group type. Any other value keeps only
                    // groups of that exact type.
                    if (aGroupType != InfosGroupType.All
                        && item.InfoGroupType != aGroupType)
                        continue;

                    ret.AddRange(item.Items);
                }                   
            }

            // When the type filter matched nothing and isCreate is false, this falls back to the
            // first group with the name, whatever its type. It never creates a group here, because
            // isCreate is false.
            if(!isCreate && !ret.Any())
            {
                var item = groups.FindOrCreate(name, isCreate);
                if (item != null)
                    ret.AddRange(item.Items);
            }

            return ret;
        }

        /// <summary>
        /// 将infoGroup的副本添加到list中，并返回该副本
        /// </summary>
        /// <param name="list"></param>
        /// <param name="infoGroup"></param>
        /// <returns></returns>
        public static InfoGroup AddCopys(this List<InfoGroup> list, InfoGroup infoGroup)
        {
            var newItem = infoGroup.Clone();

            list.Add(newItem);

            return newItem;
        }

        /// <summary>
        /// 将copyItems中对应组的item添加到list每个group的infos中
        /// </summary>
        /// <param name="list"></param>
        /// <param name="copyItems"></param>
        /// <returns></returns>
        public static void AddCopys(this List<InfoGroup> list, IEnumerable<InfoGroup> copyItems)
        {
            // A group that already has items matches on Name and SubName only. An empty group must
            // also match on GroupType. Only the first match is used, and duplicate items are not
            // filtered.
            foreach (var item in list)
            {
                if (item.Items.Any())
                {
                    var newitem = copyItems.FirstOrDefault(t => t.Name == item.Name && t.SubName == item.SubName);
                    if (newitem != null)
                        item.Items.AddRange(newitem.Items);
                }
                else
                {
                    var newitem = copyItems.FirstOrDefault(t => t.Name == item.Name && t.SubName == item.SubName && t.InfoGroupType == item.InfoGroupType);
                    if (newitem != null)
                        item.Items.AddRange(newitem.Items);
                }
            }
        }
    }

    #region InfoItem
    /// <summary>
    /// A named value used during rate calculation. Lx holds the type code listed below.
    /// </summary>
    public class InfoItem:IDisposable, IInfoItem
    {
        private string _Name = "";
        private InfoItemOriginType _Origin;
        private string _Caption = "";
        private double _Value = 0;
        /// <summary>
        /// Defaults to 1, which is the fee type.
        /// </summary>
        private int _Lx = 1;

        public HlCalcRuleItem RuleItem;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public InfoItemOriginType Origin
        {
            get { return _Origin; }
            set { _Origin = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public Double Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// 类型:
        /// 1   表示费用
        /// 2   表示材料
        /// 3   表示材料费
        /// 4   表示机械费
        /// 5   标准用料
        /// 6   实耗材料
        /// 7   计价材料
        /// 8   是否调差
        /// 9   综合单价
        /// 10  直接费
        /// 11  材料价格
        /// 12  计算基数
        /// 13  计算费率
        /// 14  备注
        /// </summary>
        public int Lx
        {
            get { return _Lx; }
            set { _Lx = value; }
        }

        /// <summary>
        /// These IInfoItem members always return fixed null or 无 (none) values for this class.
        /// </summary>
        public string Nr
        {
            get { return null; }
        }


        public string Nr2
        {
            get { return null; }
        }

        public HlTotalType Hlx
        {
            get { return HlTotalType.无; }
        }

        public HTotalMatch HMatch
        {
            get { return HTotalMatch.无; }
        }

        public HTotalMatch HMatch2
        {
            get { return HTotalMatch.无; }
        }


        #region 构造函数
        public InfoItem()
        {

        }
        public InfoItem(InfoItem info)
        {
            Assign(info);
        }

        public InfoItem(HlCalcRuleItem ruleItem)
        {
            Assign(ruleItem);
        }
        #endregion

        #region 资源释放
        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {

        }
        #endregion

        #region Assign
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="ruleItem"></param>
        public void Assign(HlCalcRuleItem ruleItem)
        {
            this.Name = ruleItem.Bl;
            this.Value = ruleItem.Value;
            this.Caption = ruleItem.Mc;
            // Lx becomes the highest index from 0 to 99 whose rule value is non-empty, or 0 if
            // none is set. For example, values at indexes 2 and 5 give Lx = 5.
            int max = 0;
            for (int i = 0; i < 100; i++)
            {
                if (!string.IsNullOrEmpty(ruleItem.GetValue(i)))
                {
                    max = i;
                }
            }
            this.Lx = max;
            // Keeps a reference to the rule item. The copy overload below does not carry it over.
            this.RuleItem = ruleItem;
        }

        /// <summary>
        /// Copies the five backing fields only. RuleItem stays null on the copy.
        /// </summary>
        public void Assign(InfoItem info)
        {
            this._Name = info._Name;
            this._Origin = info._Origin;
            this._Value = info._Value;
            this._Caption = info._Caption;
            this._Lx = info._Lx;
        }
        #endregion

        #region this clone
        /// <summary>
        /// 克隆
        /// </summary>
        public  InfoItem Clone()
        {
            // The clone never has a RuleItem, even when the source item has one.
            var ret = new InfoItem(this);

            return ret;
        }
        #endregion

        #region 费用
        /// <summary>
        /// 直接费
        /// </summary>
        public double Zjf { get; set; }

        /// <summary>
        /// 计价费
        /// </summary>
        public double Jsf { get; set; }

        /// <summary>
        /// 费用合计
        /// </summary>
        public double Hzfy { get; set; }

        /// <summary>
        /// 计费合计
        /// </summary>
        public double Jfhj { get; set; }

        /// <summary>
        /// 管理费
        /// </summary>
        public double Glf { get; set; }

        /// <summary>
        /// 利润
        /// </summary>
        public double Lrf { get; set; }

        /// <summary>
        /// 设备费
        /// </summary>
        public double Sbf { get; set; }

        /// <summary>
        /// 分包控制费
        /// </summary>
        public double Fbkzf { get; set; }

        /// <summary>
        /// 税金（规费）
        /// </summary>
        public double Sg { get; set; }

        /// <summary>
        /// 机械费
        /// </summary>
        public double Jx { get; set; }

        /// <summary>
        /// 技术管理与措施（建筑基价费值）
        /// </summary>
        public double JsglycJzjfz { get; set; }

        /// <summary>
        /// 材料数量
        /// </summary>
        public double Clsl { get; set; }

        /// <summary>
        /// Adds value to the item (InfoExtension.AddValue finds or makes it by name): to Value, and to the fee
        /// named by name (直接费, 计价费, 费用合计) as well. A caption given replaces the item's; a rule item
        /// given becomes its RuleItem. isAddLinks is not read: an item holds no links.
        /// </summary>
        public void AddValue(bool isAddLinks, string caption, string name, InfoItemOriginType origin, double value, HlCalcRuleItem ruleItem = null)
        {
            if (!string.IsNullOrEmpty(caption))
                Caption = caption;
            Origin = origin;
            if (ruleItem != null)
                RuleItem = ruleItem;
            Value += value;
            if (name == "直接费")
                Zjf += value;
            else if (name == "计价费")
                Jsf += value;
            else if (name == "费用合计")
                Hzfy += value;
        }

        /// <summary>
        /// 标识：the kind of a linked item (LX_linecostxmj) that CalcedInfo.AddOtherInfo leaves out unless asked
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// 对象标记, cleared when a whole value is stored (CalcedInfo.AddValue)
        /// </summary>
        public int ObjTag { get; set; }

        /// <summary>
        /// 参数1, cleared with ObjTag
        /// </summary>
        public double P1 { get; set; }

        /// <summary>
        /// Multiplies the value and every fee by value.
        /// </summary>
        public void Mutiply(double value)
        {
            Value *= value;
            Zjf *= value;
            Jsf *= value;
            Hzfy *= value;
            Jfhj *= value;
            Glf *= value;
            Lrf *= value;
            Sbf *= value;
            Fbkzf *= value;
            Sg *= value;
            Jx *= value;
            JsglycJzjfz *= value;
            Clsl *= value;
        }

        /// <summary>
        /// 合价: the item's value.
        /// </summary>
        public double Hj
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>
        /// Rounds the value and every fee to ws places (half away from zero).
        /// </summary>
        public void RoundFy(int ws)
        {
            Func<double, double> round = x => Math.Round(x, ws, MidpointRounding.AwayFromZero);
            Value = round(Value);
            Zjf = round(Zjf);
            Jsf = round(Jsf);
            Hzfy = round(Hzfy);
            Jfhj = round(Jfhj);
            Glf = round(Glf);
            Lrf = round(Lrf);
            Sbf = round(Sbf);
            Fbkzf = round(Fbkzf);
            Sg = round(Sg);
            Jx = round(Jx);
            JsglycJzjfz = round(JsglycJzjfz);
            Clsl = round(Clsl);
        }

        /// <summary>
        /// Sets the value and its kind (ObjTag) for the catalog's fee info of the given table kind.
        /// </summary>
        public void SetVarDValue(FyTableType type, int objTag, double value)
        {
            Value = value;
            ObjTag = objTag;
        }

        /// <summary>
        /// Starts the value again from the rule's kept value (KeepOldValue).
        /// </summary>
        public void InitializeFromReplaceValue(HlCalcRuleItem ruleItem)
        {
            Value = ruleItem.KeepOldValue;
        }

        /// <summary>
        /// Takes the total (HJ) of the catalog's items as the value.
        /// </summary>
        public void FillXmlbXfCsXmSr(GcCatalog gcCatalog)
        {
            Value = gcCatalog.GetXmItems(false, false).Sum(p => p.HJ);
        }
        #endregion

        /// <summary>
        /// The variable panel lists a calculated value under 其他变量, by its caption, named by its name.
        /// </summary>
        public string EditorGroup { get { return "其他变量"; } }
        public string ItemName { get { return Caption; } }
        public string ItemKey { get { return Name; } }
        public bool Visible { get { return true; } }
        public InfoItemOriginType GetInfoItemOriginType() { return Origin; }
        public InfoItemType GetInfoItemType() { return InfoItemType.Info; }
    }
    #endregion
}
