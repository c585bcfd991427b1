/*
 * Models an item's feature (特征) list and turns it into display text. XmTz owns a list of XmTzItem
 * entries. Each entry is keyed by GC and linked to its parent through ParentGC, with "Root"
 * marking the top level. GetGcTzStr arranges the entries into a tree, flattens it depth-first into
 * a QdStyleKeyValueList and renders that list. GetGCTZText then numbers the clauses and lines of
 * that text, or of Text when UseText is set. XmTzItem reads its owning item through ParentXm and
 * can add itself to that item's list with PerformSaveAction, which returns an undo record.
 */
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013.Core;
using System;
using System.Linq;
using RaldaZa.QD2013.BLL;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 项目特征
    /// </summary>
    [Serializable()]
    public partial class XmTz : Element
    {
        /// <summary>
        /// Binary serialization skips this list, so it is null after deserializing until it is set
        /// again; GetGCTZText, GetGcTzStr and GetEnumerator treat null as an empty list.
        /// </summary>
        [NonSerialized]
        private GcKeyValueList<XmTzItem> _xmTzItems;

        /// <summary>
        /// 文本形式的特征（用于导出至Excel时使用）
        /// UseText为true时优先使用该字符串
        /// 用于处理拷贝特征含换行符的情况
        /// </summary>
        [TreeLeafNode]
        public string Text { get; set; }

        /// <summary>
        /// 是否使用Text字符串（这种情况下不允许修改gctz）
        /// </summary>
        [TreeLeafNode]
        public bool UseText { get; set; }
        /// <summary>
        /// 工程特征列表
        /// </summary>
        [TreeInternalNode]
        public GcKeyValueList<XmTzItem> XmTzItems
        {
            get { return _xmTzItems; }
            set { _xmTzItems = value; }
        }
        public XmTz() { }
        /// <summary>
        /// Sets the inherited Owner so the features know the element they belong to.
        /// </summary>
        public XmTz(object owner) { base.Owner = owner; }
        /// <summary>
        /// 获取工程特征值显示字符串
        /// </summary>
        /// <returns></returns>
        public string GetGCTZText(string showRule = "数字", string phleft = "(", string phright = ")", string xhRule = "", string divChar = ":")
        {
            string text = null;
            // Text is used exactly as stored, with no check for an empty list, and is then
            // numbered like generated text.
            if (UseText)// 如果用text，用text里的值
                text = Text;
            else
            {
                // Only the generated path returns "" early for a null or empty list, before any
                // numbering is done.
                if (XmTzItems == null || (XmTzItems != null && XmTzItems.Count == 0))
                    return "";
                text = GetGcTzStr(divChar);
            }

            // One counter is shared by both regex passes, so the line numbers in 不分行 continue
            // after the clause numbers.
            int i = 0;

            Func<int, string> getGroupsXh = (num) =>
            {
                // The rule picks the numbering style: 数字 gives a bare number, 中文小写 and 中文大写 give
                // the Chinese numeral wrapped in phleft and phright, and any other rule gives "".
                NumberType nt = NumberType.数字;
                if (showRule == "数字")
                {
                    return num.ToString();
                }
                else if (showRule == "中文小写")
                {
                    nt = NumberType.小写汉字;
                    return phleft + HelpClass.SwitchToChinese(num, nt) + phright;
                }
                else if (showRule == "中文大写")
                {
                    nt = NumberType.大写汉字;
                    return phleft + HelpClass.SwitchToChinese(num, nt) + phright;
                }
                else
                {
                    // With an unknown rule the separators are kept but get no number.
                    return "";
                }
            };
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(，)|(；)");
            // Each full-width comma or semicolon keeps its place and is followed by the next
            // number, e.g. "a，b；c" with 数字 becomes "a，1b；2c".
            text = regex.Replace(text, m => { i++; return m.Value + getGroupsXh(i); });

            string gctzText = "";
            if (xhRule == "分行")//分行显示
            {
                // Replacing "\n" with itself leaves the text as it is; TrimEnd drops trailing line
                // feeds so no empty last line is shown.
                gctzText = text.Replace("\n", "\n").TrimEnd('\n');
            }
            else if (xhRule == "不分行")
            {
                // Text with no line break is returned with only its clause numbers.
                if (!text.Contains("\n"))
                    return text;
                else
                {
                    System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex(@"\r?\n");
                    // Each line break, with or without "\r", is replaced by the next number.
                    // Trace: "a，b\r\nc" under 数字 becomes "a，1b" after the first pass, then
                    // "a，1b2c" here.
                    gctzText = regex2.Replace(text, m => { i++; return getGroupsXh(i); });
                }
            }
            else
            {
                // Any other xhRule, including the default "", keeps the clause-numbered text and
                // its line breaks.
                gctzText = text;
            }

            return gctzText;
        }

        /// <summary>
        /// 获取工程特征内容
        /// </summary>
        /// <param name="divChar"></param>
        /// <returns></returns>
        public string GetGcTzStr(string divChar = ":")
        {
            if (XmTzItems == null || (XmTzItems != null && XmTzItems.Count == 0))
                return "";

            // The list starts with a Root placeholder, whose StyleText returns null, so it acts as
            // the tree's base without producing a line.
            QdStyleKeyValueList<string,XmTzItem> troot = new QdStyleKeyValueList<string, XmTzItem>
            {
                new XmTzItem
                {
                    GC = new KeyValue { Key = "Root", Value = "Root" }
                }
            };
            
            // The first pass registers each top-level key and each parent key, so the second pass
            // can find every parent with GetPoint.
            foreach (var xmtz in XmTzItems.GetOnlyItems())
            {
                if (xmtz.ParentGC.Key == "Root")
                {
                    if (!troot.ContainsKey(xmtz.GC.Key))
                    {
                        troot.Add(xmtz.GC.Key, xmtz);
                    }
                }
                else
                {
                    if (!troot.ContainsKey(xmtz.ParentGC.Key))
                    {
                        // The first child seen for a parent key is stored under that parent's key;
                        // later children of the same parent are skipped here.
                        troot.Add(xmtz.ParentGC.Key, xmtz);
                    }
                }
            }
            // The tree is built from troot, which the traversal below then appends to.
            QdTree<QdStyleKeyValueList<string,XmTzItem>, XmTzItem, string, QdStyleKeyValueList<string, XmTzItem>> xmtzTree 
                = new QdTree<QdStyleKeyValueList<string, XmTzItem>, XmTzItem, string, QdStyleKeyValueList<string, XmTzItem>>(troot);
            // The second pass hangs every non-top-level item under its parent's point, in list
            // order.
            foreach (var xmtz in XmTzItems.GetOnlyItems())
            {
                if (xmtz.ParentGC.Key != "Root")
                    xmtzTree.GetPoint(xmtz.ParentGC.Key).Add(xmtz.GC.Key, xmtz);
            }



            // The variable is declared as null first so the lambda can call itself recursively.
            Action<QdTreeNode<QdStyleKeyValueList<string,XmTzItem>, XmTzItem, string, QdStyleKeyValueList<string, XmTzItem>>> traveralXmTzTree = null;

            traveralXmTzTree = new Action<QdTreeNode<QdStyleKeyValueList<string, XmTzItem>, XmTzItem, string, QdStyleKeyValueList<string, XmTzItem>>>((node) =>
            {

                switch (node.Type)
                {
                    case QdTreeNodeType.Item:
                        // Nodes at level 0 are not added again; only deeper nodes are appended
                        // after the entries already in troot.
                        if (node.Level == 0) break;
                        troot.Add(node.Data);
                        break;
                    case QdTreeNodeType.SubRoot:
                        if (node.Level != 0)
                            troot.Add(node.Data);
                        // Recursion is depth-first, so each child's entry follows its parent's
                        // entry.
                        foreach (var x in node.GetSubNodes())
                        {
                            traveralXmTzTree(x);
                        }
                        break;
                }
            });
            foreach (var xmtzGroup in xmtzTree.RootNode.GetSubNodes())
            {
                traveralXmTzTree(xmtzGroup);
            }

            troot.NoValueStringify = false;

            // Entries are separated by "\r\n", which the \r?\n pattern in GetGCTZText matches for
            // 不分行.
            return troot.ToString(divChar, "\r\n");
        }

        // Plain values the callers read and write; each keeps the value last set.
        public static string XmTzKey { get; set; }
        public static string myKey { get; set; }
        public string TZ { get; set; }

        /// <summary> 逐条取特征 </summary>
        public System.Collections.Generic.IEnumerator<XmTzItem> GetEnumerator()
        {
            // A null list enumerates as empty instead of throwing.
            return (XmTzItems ?? new GcKeyValueList<XmTzItem>()).GetEnumerator();
        }

        /// <summary>
        /// 这组特征作一条新特征：名称、值、文字取第一条（没有时取 TZ），上级项目为该条的项目
        /// </summary>
        public XmTzItem ToXmTzItem()
        {
            XmTzItem first = XmTzItems == null ? null : XmTzItems.FirstOrDefault();
            // Tz always comes from this group's TZ, even when there is no first item.
            var item = new XmTzItem { Tz = TZ };
            if (first != null)
            {
                item.MC = first.MC;
                item.Ms = first.Ms;
                item.Text = first.Text;
                item.Type = first.Type;
                item.ParentXm = first.ParentXm;
            }
            return item;
        }

        #region 建设工程造价数据 export

        /// <summary>
        /// The features by the part of the description they stand in: 特征描述 (t01) holds them all; the
        /// sub-part, measure, quantity-list parts and the material attachments are empty here.
        /// </summary>
        public System.Collections.Generic.List<XmTzItem> t01_tzgsbcs { get { return XmTzItems.OfType<XmTzItem>().ToList(); } }
        /// <summary>
        /// Each get returns a new empty list, so anything added to it is not kept.
        /// </summary>
        public System.Collections.Generic.List<XmTzItem> t02_fbfxgcs { get { return new System.Collections.Generic.List<XmTzItem>(); } }
        public System.Collections.Generic.List<XmTzItem> t03_dcsxnrs { get { return new System.Collections.Generic.List<XmTzItem>(); } }
        public System.Collections.Generic.List<XmTzItem> t04_gclqds { get { return new System.Collections.Generic.List<XmTzItem>(); } }
        /// <summary>
        /// A new XmTzCl is made on every get, so its material list always starts empty.
        /// </summary>
        public XmTzCl cl { get { return new XmTzCl(); } }

        /// <summary>
        /// The item the features describe.
        /// </summary>
        public static implicit operator XmItem(XmTz tz)
        {
            // Gives null both for a null tz and for a Parent that is not an XmItem.
            return tz == null ? null : tz.Parent as XmItem;
        }

        #endregion
    }

    [Serializable()]
    public class XmTzItem : GcKeyValue, IQdStyleEntry<string>
    {
        string IQdStyleEntry<string>.StyleKey
        {
            // The style key is the item's GC key, or null when GC is null.
            get { return GC == null ? null : GC.Key; }
        }

        /// <summary>
        /// GetTzText, or MC alone when noValue is true; the "Root" entry is no feature and gives
        /// no line.
        /// </summary>
        string IQdStyleEntry<string>.StyleText(string divChar, bool noValue)
        {
            if (GC != null && GC.Key == "Root")
                return null;
            // Trace: with MC "材质", Ms "C30" and divChar ":", noValue false gives "材质:C30" and
            // noValue true gives "材质".
            return noValue ? MC : GetTzText(divChar);
        }

        /// <summary>
        /// 显示状态
        /// </summary>
        private bool shown = true;
        /// <summary>
        /// Items start out shown.
        /// </summary>
        public bool Shown
        {
            get { return shown; }
            set { shown = value; }
        }

        /// <summary>
        /// 特征描述
        /// </summary>
        public override string MC { get; set; }

        public XmTzItem() { }
        public string GetTzText(string divChar = ":")
        {
            // C# concatenation turns a null MC or Ms into "", so a missing value still gives
            // "材质:".
            return MC + divChar + Ms;
        }

        [System.NonSerialized]
        private Fxgc _parentFxSet;

        /// <summary>
        /// The nearest Fxgc above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Fxgc ParentFx
        {
            // A set value wins over the lookup, and setting null brings the lookup back. The field
            // is not serialized, so after deserializing the lookup is used.
            get { return this._parentFxSet ?? this.ReversalParent<Fxgc>(false); }
            set { this._parentFxSet = value; }
        }

        [System.NonSerialized]
        private XmItem _parentXmSet;

        /// <summary>
        /// The nearest XmItem above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmItem ParentXm
        {
            // Behaves like ParentFx: a set item wins over the lookup, and null or deserialization
            // falls back to the nearest XmItem above this element.
            get { return this._parentXmSet ?? this.ReversalParent<XmItem>(false); }
            set { this._parentXmSet = value; }
        }

        private KeyValue _gc = new KeyValue();

        /// <summary>
        /// 本特征项在特征列表中的键（层级编号路径，如"1.1"）。
        /// </summary>
        public KeyValue GC
        {
            get { return _gc; }
            set { _gc = value; }
        }

        /// <summary>
        /// GetGcTzStr and PerformSaveAction read ParentGC.Key, and GetGcTzStr does so without a
        /// null check, so this starts as a non-null KeyValue.
        /// </summary>
        private KeyValue _parentGC = new KeyValue();

        /// <summary>
        /// 上级特征项的键（顶层为"Root"）。
        /// </summary>
        public KeyValue ParentGC
        {
            get { return _parentGC; }
            set { _parentGC = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string LB { get; set; }
        /// <summary>
        /// 特征值: the first commit's name (ReBuildByText, GetTzText) for the feature's Value
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Ms { get { return Value; } set { Value = value; } }
        public string Text { get; set; }
        public string Tz { get; set; }
        public string Unit { get; set; }
        public string ValueText { get; set; }
        public string XH { get; set; }
        public string XmTZ_Str { get; set; }

        /// <summary>
        /// 特征的类型：XmTzItemType 的名称（待分配的改为已分配后不再是其中之一）
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 特征的规则提示
        /// </summary>
        public string Tips { get; set; }

        /// <summary>
        /// Type 对应的 XmTzItemType；不是其中之一时为 None
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmTzItemType TypeEnum
        {
            get
            {
                XmTzItemType type;
                // TryParse also accepts numeric strings, so IsDefined rejects numbers outside the
                // enum. For example, "99" gives None, as do a null or unknown Type.
                return System.Enum.TryParse(this.Type, out type) && System.Enum.IsDefined(typeof(XmTzItemType), type) ? type : XmTzItemType.None;
            }
        }

        /// <summary> 特征的内容（其值） </summary>
        public string InnerText
        {
            // Reads the same Value as Ms and StrTz.
            get { return this.Value; }
        }

        /// <summary> 特征的文字（其值） </summary>
        public string StrTz
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        /// <summary>
        /// 把本特征加到其项目（ParentXm）的工作特征之后（已在其中时不再加），名称为空时取其文字；返回撤销这一加入的记录
        /// </summary>
        public IHistoryMemento PerformSaveAction()
        {
            XmItem xm = this.ParentXm;
            // Without an owning item there is no list to join, so no record is returned.
            if (xm == null)
                return null;
            // Any missing feature container or list is created first, so the add below always has
            // a target.
            if (xm.XmTz == null)
                xm.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            if (xm.XmTz.XmTzItems == null)
                xm.XmTz.XmTzItems = new GcKeyValueList<XmTzItem>();
            GcKeyValueList<XmTzItem> list = xm.XmTz.XmTzItems;
            // An item already in the list is not added twice and produces no undo record.
            if (list.Contains(this))
                return null;
            // The memento is taken before any change, so it records the list as it was before the
            // add.
            var memento = new RaldaZa.QD2013.工作特征.FeatureListMemento(xm.XmTz);
            // The new key is the number of top-level items plus one, moved up past any key already
            // in use. Trace: with top-level keys "1" and "3", the count gives 3, which is taken,
            // so the key becomes "4".
            int no = list.Count(p => p.ParentGC != null && p.ParentGC.Key == "Root") + 1;
            while (list.Any(p => p.GC != null && p.GC.Key == no.ToString()))
                no++;
            this.GC = new KeyValue { Key = no.ToString() };
            this.ParentGC = new KeyValue { Key = "Root" };
            if (string.IsNullOrEmpty(this.MC))
                this.MC = this.StrTz ?? string.Empty;
            list.Add(this);
            // The single memento is wrapped in a group named 工作特征.右移 as the undo record.
            return new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup("工作特征.右移", new System.Collections.Generic.List<IMemento> { memento });
        }

        /// <summary> 所在的审定项目（本程序无审定，不用时为 null） </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SdItem ParentSd { get; set; }

        /// <summary> 特征内容的单价系数（按浮动费率调整）；默认 1 </summary>
        public double PriceFromPer { get; set; } = 1;

        /// <summary> 特征所在项目的名称 </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ItemName
        {
            // Gives "" instead of null when there is no owning item or it has no name.
            get { return ParentXm == null ? string.Empty : ParentXm.MC ?? string.Empty; }
        }

        /// <summary> 特征所在项目的单位 </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Dw
        {
            // Gives "" when there is no owning item or it has no unit.
            get { return ParentXm == null ? string.Empty : ParentXm.DW ?? string.Empty; }
        }

        /// <summary> 特征所在项目的金额 </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double XmJE
        {
            // Gives 0 when there is no owning item.
            get { return ParentXm == null ? 0 : ParentXm.JE; }
        }

        /// <summary>
        /// 附加值: the feature's value as a number (0 when it is none).
        /// </summary>
        public double 附加值
        {
            get { return ValueAsFloat(); }
        }

        /// <summary>
        /// The characteristic this item stands for (a conversion detail row's count and change values).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmTz XMTZ { get; set; }
    }

    /// <summary>
    /// The material part of an item's features (主材分类 and its attachments).
    /// </summary>
    public class XmTzCl
    {
        /// <summary>
        /// Created once for each XmTzCl, and the list inside it starts empty.
        /// </summary>
        public XmTzClFl ZCFL { get; } = new XmTzClFl();
    }

    public class XmTzClFl
    {
        public System.Collections.Generic.List<XmTzItem> ZgcClAttachInfo { get; } = new System.Collections.Generic.List<XmTzItem>();
    }
}
