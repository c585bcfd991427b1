/*
 * Reads an XML correction file into objects and turns it into correction steps for a project's
 * rations. PrepareData loads the path in SmWj and fills the header fields. It also builds one
 * NewKwde per 专业 element, and each one holds the line changes, missing lines and DIY items
 * produced by the static Parse helpers. CheckData or CheckDataReverse then matches each NewKwde by
 * BhFw against the rations of Document, which must be set first. That fills NewDekwOprsList, the
 * three ration lists, the caller's item list and CheckMessages. Execute runs the chosen items'
 * steps and records undo steps for them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.定额勘误.Oprs;
using RaldaZa.QD2013.QDBusiness.定额勘误;

namespace RaldaZa.QD2013.WorkSpace.Units
{
    // 新版 Dekw 文件模型
    public class NewDekwFile : NewDekwItem
    {
        private int _id;
        private string _mc;
        private bool _isExecuted;
        private bool _tz;
        private string _pzWj;
        private string _smWj;
        private string _bz;
        private DateTime _fbSj;
        private bool _loadConfig;
        private List<NewKwde> _newKwdes;

        public NewDekwFile()
        {
            _loadConfig = false;
        }

        /// <summary>
        /// Set by PrepareData from the root element's Id attribute.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }

        /// <summary>
        /// True only when 文件执行 parses to exactly 1.
        /// </summary>
        public bool IsExecuted
        {
            get { return _isExecuted; }
            set { _isExecuted = value; }
        }

        public bool Tz
        {
            get { return _tz; }
            set { _tz = value; }
        }

        /// <summary>
        /// Filled from the file's own 修改配置文件 attribute.
        /// </summary>
        public string PzWj
        {
            get { return _pzWj; }
            set { _pzWj = value; }
        }

        /// <summary>
        /// Path that PrepareData reads. After a successful header read it holds the path named
        /// inside the file itself.
        /// </summary>
        public string SmWj
        {
            get { return _smWj; }
            set { _smWj = value; }
        }

        public string Bz
        {
            get { return _bz; }
            set { _bz = value; }
        }

        /// <summary>
        /// DateTime.MinValue when the file has no 文件信息 element.
        /// </summary>
        public DateTime FbSj
        {
            get { return _fbSj; }
            set { _fbSj = value; }
        }
        
        private bool LoadConfig
        {
            get { return _loadConfig; }
            set { _loadConfig = value; }
        }
        
        #region 读取文件并解析内容
        /// <summary>
        /// 读取文件并解析内容
        /// </summary>
        public void PrepareData()
        {
            // With no path, or a path that does not exist, every field stays as it was, including
            // NewKwdes, and no message is shown.
            if (string.IsNullOrEmpty(_smWj) || !File.Exists(_smWj))
            {
                return;
            }
            // Any exception stops parsing at that point and is reported in a message box. Examples
            // are a NullReferenceException from a missing required attribute or a FormatException
            // from Convert. Fields set before the failure keep their new values, and NewKwdes may
            // hold only the professions read so far.
            try
            {
                XDocument doc = XDocument.Load(_smWj);
                XElement root = doc.Root;
                if (root == null)
                {
                    return;
                }

                // The root must carry an Id attribute. Without it the call throws into the catch
                // below.
                this._id = Convert.ToInt32(root.Attribute("Id").Value);
                // Only the first 文件信息 child is read. Without one, the header falls back to empty
                // strings, false and DateTime.MinValue instead of failing.
                XElement infoNode = root.Elements("文件信息").FirstOrDefault();
                this._mc = infoNode != null ? Convert.ToString(infoNode.Attribute("文件名称").Value) : string.Empty;
                // Values such as "0" or "2" give false, while a non-numeric value throws.
                this._isExecuted = infoNode != null && Convert.ToInt32(infoNode.Attribute("文件执行").Value) == 1;
                this._tz = infoNode != null && Convert.ToInt32(infoNode.Attribute("文件特征").Value) == 1;
                this._pzWj = infoNode != null ? Convert.ToString(infoNode.Attribute("修改配置文件").Value) : string.Empty;
                // _smWj is overwritten with the path the file names, so any later PrepareData call
                // reads that path.
                this._smWj = infoNode != null ? Convert.ToString(infoNode.Attribute("修改说明文件").Value) : string.Empty;
                this._bz = infoNode != null ? Convert.ToString(infoNode.Attribute("备注").Value) : string.Empty;
                this._fbSj = infoNode != null
                    ? Convert.ToDateTime(infoNode.Attribute("发布时间").Value)
                    : DateTime.MinValue;
                // A fresh list replaces any earlier one, so calling PrepareData twice does not
                // duplicate entries.
                _newKwdes = new List<NewKwde>();
                // Elements on a sequence collects 专业 children from every 计算规则 element, not only
                // the first.
                foreach (XElement item in root.Elements("计算规则").Elements("专业"))
                {
                    NewKwde newKwde = new NewKwde();
                    //获取专业编号
                    newKwde.BhFw = Convert.ToString(item.Attribute("编号范围").Value);
                    //获取操作类型
                    newKwde.Opr = Convert.ToString(item.Attribute("操作类型").Value);
                    newKwde.Mc = Convert.ToString(item.Attribute("专业名称").Value);
                    // Which extra attributes are read depends on the operation string. An unknown
                    // non-empty value reads none of them. An empty 操作类型 copies the profession name
                    // into OldMc, while a missing 操作类型 attribute throws.
                    if (newKwde.Opr == "ModifyOldKwBz")
                    {
                        newKwde.Bz = Convert.ToString(item.Attribute("备注").Value);
                    }
                    else if (newKwde.Opr == "ModifyOldKw")
                    {
                        newKwde.OldGznr = Convert.ToString(item.Attribute("被替换工作内容").Value);
                        newKwde.NewGznr = Convert.ToString(item.Attribute("替换后工作内容").Value);
                    }
                    else if (newKwde.Opr == "ModifyOldKc")
                    {
                        newKwde.OldMc = Convert.ToString(item.Attribute("被替换名称").Value);
                        newKwde.NewMc = Convert.ToString(item.Attribute("替换后名称").Value);
                    }
                    else if (newKwde.Opr == "ModifyOldPt")
                    {
                        newKwde.OldPath = Convert.ToString(item.Attribute("被替换目录").Value);
                        newKwde.NewPath = Convert.ToString(item.Attribute("替换后目录").Value);
                    }
                    else if (string.IsNullOrEmpty(newKwde.Opr))
                    {
                        newKwde.OldMc = Convert.ToString(item.Attribute("专业名称").Value);
                    }
                    // The three lists are created even without matching children, so consumers see
                    // empty lists rather than null.
                    newKwde.NewKwhls = new List<NewKwhl>();
                    newKwde.NewKwkhs = new List<NewKwkh>();
                    newKwde.NewKwDedjs = new List<NewKwDedj>();
                    foreach (XElement i in item.Elements("混凝土"))
                    {
                        NewKwhl conCrete = ParseKwhl(i);
                        newKwde.NewKwhls.Add(conCrete);
                    }
                    foreach (XElement kh in item.Elements("空缺行"))
                    {
                        NewKwkh newKwkh = ParseKwkh(kh);
                        newKwde.NewKwkhs.Add(newKwkh);
                    }
                    foreach (XElement dedj in item.Elements("DIY项"))
                    {
                        NewKwDedj newKwDedj = ParseKwDedj(dedj);
                        newKwde.NewKwDedjs.Add(newKwDedj);
                    }
                    _newKwdes.Add(newKwde);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("解析《{0}》文件发生错误，原因:{1}",this.SmWj, ex.Message));
            }
        }
        #endregion
        #region 解析混凝土节点
        /// <summary>
        /// 解析混凝土节点
        /// </summary>
        /// <param name="hl">节点</param>
        /// <returns></returns>
        private static NewKwhl ParseKwhl(XElement hl)
        {
            // Every attribute read through Attribute(...).Value is required, and a missing one
            // throws. PrepareData catches that for the whole file.
            NewKwhl newKwhl = new NewKwhl();
            newKwhl.Ptcd = Convert.ToString(hl.Attribute("片体层次").Value);
            newKwhl.OldMc = Convert.ToString(hl.Attribute("原名称").Value);
            newKwhl.FindSubStr = Convert.ToString(hl.Attribute("查找子串").Value);
            newKwhl.Seg = Convert.ToString(hl.Attribute("分段").Value);
            newKwhl.NewMc = Convert.ToString(hl.Attribute("新名称").Value);
            // The line's new code, unit and price, when the row gives them (optional).
            newKwhl.NewBh = GetDedjAttr(hl, "新编号");
            // ModifyDw and ModifyJj are true only when the attribute exists with a non-blank
            // value. NewJj falls back to 0 when the price is absent or does not parse, so ModifyJj
            // is what separates a real 0 from no price.
            newKwhl.ModifyDw = HasAttributeValue(hl, "新单位");
            newKwhl.NewDw = GetDedjAttr(hl, "新单位");
            newKwhl.ModifyJj = HasAttributeValue(hl, "新单价");
            newKwhl.NewJj = ParseDoubleAttribute(hl, "新单价");
            // Presence alone of any of these names switches on the new-quantity branch, even with
            // an empty or unparseable value. Without any of them, NewHl, NewYsl, NewKssl and
            // ModifyField stay unset.
            bool hasNewAquantity = HasAttribute(hl, "新消耗量", "解析消耗量", "表达式", "新工程量", "新数量", "工程量", "表达式值", "数量", "数量表达式");
            // Takes the first listed attribute that exists and parses, else 0.
            newKwhl.OldHl = ParseDoubleAttributeFirst(hl, "原消耗量", "消耗量", "原工程量", "原数量");
            newKwhl.OldYsl = Convert.ToString(hl.Attribute("原预算量").Value);
            newKwhl.OldKssl = Convert.ToString(hl.Attribute("原扣损量").Value);
            if (hasNewAquantity)
            {
                newKwhl.NewHl = ParseDoubleAttributeFirst(hl, "新消耗量", "解析消耗量", "表达式", "新工程量", "新数量", "工程量", "表达式值", "数量", "数量表达式");
                // Delta is new minus old. For example, 原消耗量="2.5" and 新消耗量="3" give H = 0.5, and a
                // negative result means the quantity drops.
                newKwhl.H = newKwhl.NewHl - newKwhl.OldHl;
                // Each of these two texts takes the first non-blank of five alternative attribute
                // names. It stays empty when none is given.
                newKwhl.NewYsl = FirstNonEmpty(
                    GetDedjAttr(hl, "新预算量"),
                    GetDedjAttr(hl, "预算量"),
                    GetDedjAttr(hl, "新预算工程量"),
                    GetDedjAttr(hl, "新预算数量"),
                    GetDedjAttr(hl, "预算表达式"));
                newKwhl.NewKssl = FirstNonEmpty(
                    GetDedjAttr(hl, "新扣损量"),
                    GetDedjAttr(hl, "扣损量"),
                    GetDedjAttr(hl, "新扣损工程量"),
                    GetDedjAttr(hl, "新扣损数量"),
                    GetDedjAttr(hl, "扣损表达式"));
                // These two attributes are required only in this branch. Lines without a new
                // quantity never read them.
                newKwhl.Kssldw = Convert.ToString(hl.Attribute("扣损量单位").Value);
                newKwhl.PtQdKey = Convert.ToString(hl.Attribute("片体清单".Trim()).Value);
                // A missing count defaults to 0. So with only 新含模台数量="4", HTm is 4. A present but
                // non-numeric value throws.
                newKwhl.OldHmtsl = hl.Attribute("原含模台数量") != null
                    ? Convert.ToDouble(hl.Attribute("原含模台数量").Value)
                    : 0;
                newKwhl.NewHmtsl = hl.Attribute("新含模台数量") != null
                    ? Convert.ToDouble(hl.Attribute("新含模台数量").Value)
                    : 0;
                newKwhl.HTm = newKwhl.NewHmtsl - newKwhl.OldHmtsl;
                // Set last because it depends on NewYsl, NewKssl and NewMc already being filled.
                newKwhl.ModifyField = ResolveHlModifyField(newKwhl);
            }
            return newKwhl;
        }

        /// <summary>
        /// Always returns one of three non-empty codes. CheckData relies on this and treats any
        /// line that reached here as having a new quantity. "X" comes back when name, budget text
        /// and loss text are all empty. "M" comes back when only the name is empty. "T" comes back
        /// whenever a new name is given.
        /// </summary>
        private static string ResolveHlModifyField(NewKwhl newKwhl)
        {
            if (string.IsNullOrEmpty(newKwhl.NewYsl) && string.IsNullOrEmpty(newKwhl.NewKssl) &&
                string.IsNullOrEmpty(newKwhl.NewMc))
            {
                return "X";
            }
            if (string.IsNullOrEmpty(newKwhl.NewMc))
            {
                return "M";
            }
            return "T";
        }
        #endregion
        #region 解析DIY项节点
        /// <summary>
        /// 解析DIY项节点
        /// </summary>
        /// <param name="dedj"></param>
        /// <returns></returns>
        private static NewKwDedj ParseKwDedj(XElement dedj)
        {
            // Unlike the other parsers, nothing here is required. A missing or unparseable value
            // leaves the property null or empty instead of throwing.
            NewKwDedj newKwDedj = new NewKwDedj();
            // A child element named 原名称 takes precedence over an attribute of the same name, so
            // the name may be given either way.
            XElement oldMcNode = dedj.Element("原名称");
            newKwDedj.OldMc = oldMcNode != null ? Convert.ToString(oldMcNode.Value) : GetDedjAttr(dedj, "原名称");
            double oldL1;
            // The || stops at the first name that parses. With 原长度="abc" and L1="4", OldL1 becomes
            // 4; with neither, it stays null.
            if (TryGetDedjDouble(dedj, "原长度", out oldL1) || TryGetDedjDouble(dedj, "L1", out oldL1))
            {
                newKwDedj.OldL1 = oldL1;
            }
            double oldDefVal;
            if (TryGetDedjDouble(dedj, "原默认值", out oldDefVal) || TryGetDedjDouble(dedj, "DefVal", out oldDefVal))
            {
                newKwDedj.OldDefVal = oldDefVal;
            }
            newKwDedj.OldDefNumVal = FirstNonEmpty(GetDedjAttr(dedj, "原默认值数字"), GetDedjAttr(dedj, "原默认值NumVal"));
            // The shared 查找子串 attribute is the fallback for both the old and the new substring, so
            // one value can fill both.
            newKwDedj.OldFindSubStr = FirstNonEmpty(GetDedjAttr(dedj, "原查找子串"), GetDedjAttr(dedj, "查找子串"));
            XElement newMcNode = dedj.Element("新名称");
            newKwDedj.NewMc = newMcNode != null ? Convert.ToString(newMcNode.Value) : GetDedjAttr(dedj, "新名称");
            double newL1;
            if (TryGetDedjDouble(dedj, "新长度", out newL1) || TryGetDedjDouble(dedj, "新参数长度", out newL1))
            {
                newKwDedj.NewL1 = newL1;
            }
            double newDefVal;
            if (TryGetDedjDouble(dedj, "新默认值", out newDefVal) || TryGetDedjDouble(dedj, "新参数默认值", out newDefVal))
            {
                newKwDedj.NewDefVal = newDefVal;
            }
            newKwDedj.NewDefNumVal = FirstNonEmpty(GetDedjAttr(dedj, "新默认值数字"), GetDedjAttr(dedj, "新默认值NumVal"));
            newKwDedj.NewFindSubStr = FirstNonEmpty(GetDedjAttr(dedj, "新查找子串"), GetDedjAttr(dedj, "查找子串"));
            return newKwDedj;
        }

        /// <summary>
        /// Never returns null. A null element or a missing attribute gives an empty string, so
        /// FirstNonEmpty and double.TryParse handle absence the same way.
        /// </summary>
        private static string GetDedjAttr(XElement element, string name)
        {
            XAttribute attr = element != null ? element.Attribute(name) : null;
            return attr != null ? Convert.ToString(attr.Value) : string.Empty;
        }

        /// <summary>
        /// Parses with the current culture's number format. An absent attribute gives an empty
        /// string, so the result is false and value is 0.
        /// </summary>
        private static bool TryGetDedjDouble(XElement element, string name, out double value)
        {
            return double.TryParse(GetDedjAttr(element, name), out value);
        }
        #endregion
        #region 解析空缺行节点
        /// <summary>
        /// 解析空缺行节点
        /// </summary>
        /// <param name="kh"></param>
        /// <returns></returns>
        private static NewKwkh ParseKwkh(XElement kh)
        {
            // 工料机节点 and 查找子串 are required. The rest is read only when some quantity attribute
            // exists, by the same rule as ParseKwhl.
            NewKwkh newKwkh = new NewKwkh();
            newKwkh.NewGljr = Convert.ToString(kh.Attribute("工料机节点".Trim()).Value);
            newKwkh.FindSubStr = Convert.ToString(kh.Attribute("查找子串").Value);
            if (HasAttribute(kh, "新消耗量", "解析消耗量", "表达式", "新工程量", "新数量", "工程量", "表达式值", "数量", "数量表达式"))
            {
                newKwkh.NewAquantity = ParseDoubleAttributeFirst(kh, "新消耗量", "解析消耗量", "表达式", "新工程量", "新数量", "工程量", "表达式值", "数量", "数量表达式");
                newKwkh.NewYsl = FirstNonEmpty(
                    GetDedjAttr(kh, "新预算量"),
                    GetDedjAttr(kh, "预算量"),
                    GetDedjAttr(kh, "新预算工程量"),
                    GetDedjAttr(kh, "新预算数量"),
                    GetDedjAttr(kh, "预算表达式"));
                newKwkh.NewKssl = FirstNonEmpty(
                    GetDedjAttr(kh, "新扣损量"),
                    GetDedjAttr(kh, "扣损量"),
                    GetDedjAttr(kh, "新扣损工程量"),
                    GetDedjAttr(kh, "新扣损数量"),
                    GetDedjAttr(kh, "扣损表达式"));
                // Stored as text exactly as given, and empty when none of the three names has a
                // value.
                string newModifyField = FirstNonEmpty(
                    GetDedjAttr(kh, "新增项修改字段"),
                    GetDedjAttr(kh, "修改字段"),
                    GetDedjAttr(kh, "字段"));
                newKwkh.Modify = newModifyField;
                // 数量 serves both as a quantity alias above and as the last fallback for this
                // count.
                string newGljs = FirstNonEmpty(
                    GetDedjAttr(kh, "新增项工料机数量"),
                    GetDedjAttr(kh, "工料机数量"),
                    GetDedjAttr(kh, "数量"));
                double parsedNewGljs;
                // Null rather than 0 when nothing parses, for example an empty value or "abc".
                newKwkh.NewGljs = double.TryParse(newGljs, out parsedNewGljs)
                    ? (double?)parsedNewGljs
                    : null;
            }
            return newKwkh;
        }

        /// <summary>
        /// Returns 0 for a null element, a missing attribute or text that does not parse. Callers
        /// cannot tell these from a literal 0 without HasAttributeValue.
        /// </summary>
        private static double ParseDoubleAttribute(XElement element, string name)
        {
            double value;
            return element != null && element.Attribute(name) != null
                   && double.TryParse(element.Attribute(name).Value, out value)
                ? value
                : 0;
        }

        /// <summary>
        /// Tries names in order and returns the first that both exists and parses. A present but
        /// bad value does not stop the search: 新消耗量="abc" with 表达式="1.2" gives 1.2. Nothing usable
        /// gives 0.
        /// </summary>
        private static double ParseDoubleAttributeFirst(XElement element, params string[] names)
        {
            if (element == null || names == null)
            {
                return 0;
            }
            foreach (string name in names)
            {
                if (string.IsNullOrWhiteSpace(name) || element.Attribute(name) == null)
                {
                    continue;
                }
                double value;
                if (double.TryParse(element.Attribute(name).Value, out value))
                {
                    return value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Unlike HasAttribute, an attribute that is present but empty or whitespace does not
        /// count.
        /// </summary>
        private static bool HasAttributeValue(XElement element, params string[] names)
        {
            if (element == null || names == null)
            {
                return false;
            }
            foreach (string name in names)
            {
                if (string.IsNullOrWhiteSpace(name) || element.Attribute(name) == null)
                {
                    continue;
                }
                if (!string.IsNullOrWhiteSpace(element.Attribute(name).Value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks presence only, so an empty value still counts.
        /// </summary>
        private static bool HasAttribute(XElement element, params string[] names)
        {
            if (element == null || names == null)
            {
                return false;
            }
            foreach (string name in names)
            {
                if (string.IsNullOrWhiteSpace(name))
                {
                    continue;
                }
                if (element.Attribute(name) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whitespace-only values count as empty. The chosen value is returned untrimmed, and a
        /// null array or all-empty input gives string.Empty.
        /// </summary>
        private static string FirstNonEmpty(params string[] values)
        {
            if (values == null)
            {
                return string.Empty;
            }
            foreach (string value in values)
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }
            }
            return string.Empty;
        }
        #endregion
        /// <summary>
        /// Null until PrepareData gets past the root check. CheckData returns early while it is
        /// null.
        /// </summary>
        public List<NewKwde> NewKwdes
        {
            get { return _newKwdes; }
            set { _newKwdes = value; }
        }

        #region 勘误检查与执行
        /// <summary>
        /// 检查的工程（NewDekwHelper 读入文件时给出）
        /// </summary>
        public Document Document { get; set; }

        /// <summary>
        /// 文件已取消执行（它的勘误被撤回，不再算作已建立的项）
        /// </summary>
        public bool IsFk { get; set; }

        /// <summary>
        /// 文件参与显示与检查
        /// </summary>
        public bool IsEnable { get; set; } = true;

        /// <summary>
        /// 按发布时间、编号排定的执行顺序（从 1 起）
        /// </summary>
        public int Sx { get; set; }

        /// <summary>
        /// 检查得出的勘误步骤（每条定额的一行一步）
        /// </summary>
        public List<DekwOpr> NewDekwOprsList { get; set; } = new List<DekwOpr>();

        /// <summary>
        /// 本文件修改了其中行的定额、为之补充行的定额、替换了行名称的定额
        /// </summary>
        public List<XmItem> AdjustmentItems { get; } = new List<XmItem>();
        public List<XmItem> NewItems { get; } = new List<XmItem>();
        public List<XmItem> ReplaceItems { get; } = new List<XmItem>();

        /// <summary>
        /// 检查信息：文件点名的、工程中有的定额
        /// </summary>
        public List<string> CheckMessages { get; } = new List<string>();

        /// <summary>
        /// 工程的定额：各清单项下的子项
        /// </summary>
        public static List<XmItem> GetRations(Document doc)
        {
            // Always returns a list, and a null document gives an empty one.
            var list = new List<XmItem>();
            if (doc == null) return list;
            // Only the children of the returned items are kept, not the items themselves.
            // List.Contains keeps each ration once even if it appears under several items.
            foreach (XmItem x in doc.GetXmItems(true, true))
                foreach (XmItem de in x.XmItems)
                    if (!list.Contains(de)) list.Add(de);
            return list;
        }

        /// <summary>
        /// A non-empty name means an exact, case-sensitive match on MC, and the substring is then
        /// ignored. Only without a name is the first line whose MC contains findSubStr taken. With
        /// both empty the result is null.
        /// </summary>
        static HLItem FindHl(XmItem de, string mc, string findSubStr)
        {
            var lines = de.HLItems.Cast<HLItem>();
            if (!string.IsNullOrEmpty(mc))
                return lines.FirstOrDefault(h => h.MC == mc);
            return string.IsNullOrEmpty(findSubStr) ? null : lines.FirstOrDefault(h => h.MC != null && h.MC.Contains(findSubStr));
        }

        /// <summary>
        /// 正向检查：工程中编号为文件所列编号的定额，文件给出的行（按原名称或查找子串找到）改为新消耗量、新名称，
        /// 定额缺的空缺行补上；每条定额一条检查信息，每行一步。
        /// </summary>
        public static void CheckData(NewDekwFile file, List<NewDekwItem> items)
        {
            // Forward pass with no suppression index.
            CheckData(file, items, false, null);
        }

        /// <summary>
        /// 反向检查：已按文件勘误过的定额（行已是新名称、新消耗量）还原为原值；前后文件已建立的行不还原。
        /// </summary>
        public static void CheckDataReverse(NewDekwFile file, List<NewDekwItem> items, IList<NewDekwFile> forwardPrefixFiles, IList<NewDekwFile> reverseSuffixFiles)
        {
            // The index records lines established by the forward files before and the reverse
            // files after this one. Those lines are skipped in the reverse pass.
            var index = DekwSupplementDependencyIndex.BuildReverseRestoreSuppressIndex(file, forwardPrefixFiles, reverseSuffixFiles);
            CheckData(file, items, true, index);
        }

        static void CheckData(NewDekwFile file, List<NewDekwItem> items, bool reverse, DekwSupplementDependencyIndex suppress)
        {
            // Document must be set before the call. A null Document makes GetRations return
            // nothing, so no steps are built.
            if (file == null || items == null || file.NewKwdes == null) return;
            // The step list and ration lists are rebuilt on every call. CheckMessages is not
            // cleared here; AddDebhCheckMessages skips repeats instead.
            file.NewDekwOprsList.Clear();
            file.AdjustmentItems.Clear();
            file.NewItems.Clear();
            file.ReplaceItems.Clear();
            foreach (XmItem de in GetRations(file.Document))
            {
                // Matching is by exact equality of BhFw with the ration's BH. An entry with an
                // empty BhFw never matches, and several entries with the same number each make
                // their own item.
                foreach (NewKwde kwde in file.NewKwdes.Where(k => !string.IsNullOrEmpty(k.BhFw) && k.BhFw == de.BH))
                {
                    var item = new NewDekwItem { OwnerFile = file, Kwde = kwde, DETail = de, Debh = de.BH, Demc = de.MC, Apply = true };
                    foreach (NewKwhl kwhl in kwde.NewKwhls ?? new List<NewKwhl>())
                    {
                        // Non-empty only when ParseKwhl found a new-quantity attribute for this
                        // line.
                        bool hasNew = !string.IsNullOrEmpty(kwhl.ModifyField);
                        string newMc = string.IsNullOrEmpty(kwhl.NewMc) ? null : kwhl.NewMc;
                        // In reverse the line already carries the new name, so it is looked up by
                        // that name. It falls back to the old name when the file gives no new one.
                        HLItem hl = reverse ? FindHl(de, newMc ?? kwhl.OldMc, kwhl.FindSubStr) : FindHl(de, kwhl.OldMc, kwhl.FindSubStr);
                        if (hl == null) continue;
                        if (reverse && suppress != null && suppress.HasEstablishedHl(de.BH, hl.BH)) continue;
                        var opr = new DekwCommonHlOpr
                        {
                            Kind = DekwOprKind.Modify,
                            BhFw = de.BH,
                            Clbh = hl.BH,
                            XskOldValue = hl.SL,
                            XskNewValue = hasNew ? (reverse ? kwhl.OldHl : kwhl.NewHl) : (double?)null,
                            NewMc = newMc == null ? null : (reverse ? kwhl.OldMc : newMc),
                            NewBh = string.IsNullOrEmpty(kwhl.NewBh) || reverse ? null : kwhl.NewBh,
                            NewDw = kwhl.ModifyDw && !reverse ? kwhl.NewDw : null,
                            NewDj = kwhl.ModifyJj && !reverse ? kwhl.NewJj : (double?)null,
                            IsUnOpr = reverse
                        };
                        // Drops a step that would set nothing.
                        if (opr.XskNewValue == null && opr.NewMc == null && opr.NewBh == null && opr.NewDw == null && opr.NewDj == null) continue;
                        // Also drops a step whose quantity equals the current SL and whose other
                        // set values already match, for example SL 3.0 with NewHl 3.0 and nothing
                        // else set. A null quantity never equals SL, so a step without a quantity
                        // is not dropped here.
                        if (opr.XskNewValue == hl.SL && (opr.NewMc == null || opr.NewMc == hl.MC) && (opr.NewBh == null || opr.NewBh == hl.BH)
                            && (opr.NewDw == null || opr.NewDw == hl.DW) && (opr.NewDj == null || opr.NewDj == hl.DJ)) continue;
                        item.Oprs.Add(opr);
                        if (!file.AdjustmentItems.Contains(de)) file.AdjustmentItems.Add(de);
                        if (opr.NewMc != null && !file.ReplaceItems.Contains(de)) file.ReplaceItems.Add(de);
                    }
                    // Supplementary lines are only added in the forward pass; reverse iterates an
                    // empty list.
                    foreach (NewKwkh kwkh in reverse ? new List<NewKwkh>() : kwde.NewKwkhs ?? new List<NewKwkh>())
                    {
                        // A line is supplied only when its substring is non-empty and no existing
                        // line's MC contains it. Rerunning the check after Execute therefore adds
                        // it no second time.
                        if (string.IsNullOrEmpty(kwkh.FindSubStr) || FindHl(de, null, kwkh.FindSubStr) != null) continue;
                        item.Oprs.Add(new DekwSupplementHlOpr { Kind = DekwOprKind.Add, BhFw = de.BH, Clbh = kwkh.NewGljr, Mc = kwkh.FindSubStr, Sl = kwkh.NewAquantity });
                        if (!file.NewItems.Contains(de)) file.NewItems.Add(de);
                    }
                    // Rations with no steps produce neither an item nor a message.
                    if (item.Oprs.Count == 0) continue;
                    // For example, two forward steps on ration 1-1 give "定额[1-1]" followed by the
                    // ration name and "：勘误2处".
                    item.Message = string.Format("定额[{0}]{1}：{2}{3}处", de.BH, de.MC, reverse ? "还原" : "勘误", item.Oprs.Count);
                    file.NewDekwOprsList.AddRange(item.Oprs);
                    items.Add(item);
                }
            }
            // Filters by OwnerFile because the caller's list may also hold items of other files.
            AddDebhCheckMessages(file, items.Where(x => x.OwnerFile == file).ToList());
        }

        /// <summary>
        /// 检查信息：所给各项的定额编号一条（同编号只记一次）
        /// </summary>
        public static void AddDebhCheckMessages(NewDekwFile file, List<NewDekwItem> items)
        {
            if (file == null || items == null) return;
            foreach (NewDekwItem item in items)
            {
                // Items without a Message fall back to number and name. Duplicates are detected by
                // exact string comparison.
                string message = item.Message ?? string.Format("定额[{0}]{1}", item.Debh, item.Demc);
                if (!file.CheckMessages.Contains(message)) file.CheckMessages.Add(message);
            }
        }

        /// <summary>
        /// 执行所选项的勘误步骤：所执行的步骤记在各项的撤销步骤中
        /// </summary>
        public static void Execute(IEnumerable<NewDekwItem> items)
        {
            // Only items with Apply set run. Each run clears the item's earlier undo steps, so
            // undo covers only the latest Execute.
            foreach (NewDekwItem item in items.Where(x => x.Apply))
            {
                item.UndoOprs.Clear();
                foreach (DekwOpr opr in item.Oprs)
                {
                    // Each step acts on the item's ration and may return its inverse. Inserting at
                    // index 0 keeps undo steps in reverse execution order, so running them from
                    // the front unwinds the latest change first. A null return leaves no entry.
                    DekwOpr undo = opr.Execute(item.DETail);
                    if (undo != null) item.UndoOprs.Insert(0, undo);
                }
            }
        }

        // The four usage walks hand a ration the file adjusts, adds lines to or replaces lines of to the callers'
        // collectors: the ration, the sub-project it sits in, and the resolver of the prior files' index.
        public void ExpandAdjustmentTopTailUsage(XmItem x, Action<XmItem> keep, Action<Fxgc> keepFxgc, EstablishIndexResolveMergedbc resolve = null)
        {
            // All four walks delegate to ExpandUsage with the same arguments and so behave
            // identically.
            ExpandUsage(x, keep, keepFxgc, resolve);
        }

        public void ExpandNewTopHalfUsage(XmItem x, Action<XmItem> keep, Action<Fxgc> keepFxgc, EstablishIndexResolveMergedbc resolve = null)
        {
            ExpandUsage(x, keep, keepFxgc, resolve);
        }

        public void ExpandReplaceOldTopTailUsage(XmItem x, Action<XmItem> keep, Action<Fxgc> keepFxgc, EstablishIndexResolveMergedbc resolve = null)
        {
            ExpandUsage(x, keep, keepFxgc, resolve);
        }

        public void ExpandReplaceNewTopHemUsage(XmItem x, Action<XmItem> keep, Action<Fxgc> keepFxgc, EstablishIndexResolveMergedbc resolve = null)
        {
            ExpandUsage(x, keep, keepFxgc, resolve);
        }

        /// <summary>
        /// Runs the callbacks in order: ration, sub-project, resolver. A null x does nothing and
        /// null callbacks are skipped. The sub-project callback runs only when one is found for the
        /// ration in Document.
        /// </summary>
        void ExpandUsage(XmItem x, Action<XmItem> keep, Action<Fxgc> keepFxgc, EstablishIndexResolveMergedbc resolve)
        {
            if (x == null) return;
            if (keep != null) keep(x);
            Fxgc fxgc = DekwSupplementDependencyIndex.FxgcOf(x, Document);
            if (keepFxgc != null && fxgc != null) keepFxgc(fxgc);
            if (resolve != null) resolve(x);
        }

        // The file as the correction window shows it: its items (the check's results), its name and title, and the
        // user's choices (cancelled, added as new data, state fixed by the group, the sequence column).
        public List<NewDekwItem> Items { get; set; } = new List<NewDekwItem>();
        /// <summary>
        /// Declared with new, so it hides a same-named member of NewDekwItem and is seen only
        /// through a NewDekwFile reference.
        /// </summary>
        public new string FileMc { get { return Mc; } }
        public string FileTitle { get { return Bz; } }
        public bool Deleted { get; set; }
        public bool TzGz { get; set; }
        public string BFxBefore { get; set; }
        #endregion
    }
    #region 单位工程（单位工程信息配置）
    /// <summary>
    /// 单位工程
    /// </summary>
    public class NewKwde
    {
        private string _bhFw;
        private string _mc;
        private string _opr;
        private string _oldGznr;
        private string _newGznr;
        private string _oldMc;
        private string _newMc;
        private string _oldDw;
        private string _newDw;
        private string _bz;
        private List<NewKwhl> _newKwhls;
        private List<NewKwkh> _newKwkhs;
        private List<NewKwDedj> _newKwDedjs;

        /// <summary>
        /// Compared for exact equality with each ration's BH in CheckData.
        /// </summary>
        public string BhFw
        {
            get { return _bhFw; }
            set { _bhFw = value; }
        }

        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }

        /// <summary>
        /// Taken from 操作类型. PrepareData fills Bz, the work-content pair, the name pair or the path
        /// pair depending on this value.
        /// </summary>
        public string Opr
        {
            get { return _opr; }
            set { _opr = value; }
        }

        public string OldGznr
        {
            get { return _oldGznr; }
            set { _oldGznr = value; }
        }

        public string NewGznr
        {
            get { return _newGznr; }
            set { _newGznr = value; }
        }

        public string OldMc
        {
            get { return _oldMc; }
            set { _oldMc = value; }
        }

        public string NewMc
        {
            get { return _newMc; }
            set { _newMc = value; }
        }

        public string OldDw
        {
            get { return _oldDw; }
            set { _oldDw = value; }
        }

        public string NewDw
        {
            get { return _newDw; }
            set { _newDw = value; }
        }

        public string Bz
        {
            get { return _bz; }
            set { _bz = value; }
        }

        /// <summary>
        /// Created empty by PrepareData; CheckData still treats a null list as empty.
        /// </summary>
        public List<NewKwhl> NewKwhls
        {
            get { return _newKwhls; }
            set { _newKwhls = value; }
        }

        public List<NewKwkh> NewKwkhs
        {
            get { return _newKwkhs; }
            set { _newKwkhs = value; }
        }
        public List<NewKwDedj> NewKwDedjs
        {
            get { return _newKwDedjs; }
            set { _newKwDedjs = value; }
        }
        /// <summary>
        /// 目录勘误（ModifyOldPt）：被替换目录、替换后目录
        /// </summary>
        public string OldPath { get; set; }
        public string NewPath { get; set; }
    }
    /// <summary>
    /// DIY项
    /// </summary>
    public class NewKwDedj
    {
        private string _oldMc;
        private string _newMc;
        private double? _oldL1;
        private double? _newL1;
        private double? _oldDefVal;
        private double? _newDefVal;
        private string _oldDefNumVal;
        private string _newDefNumVal;
        private string _oldFindSubStr;
        private string _newFindSubStr;

        public string OldMc
        {
            get { return _oldMc; }
            set { _oldMc = value; }
        }

        public string NewMc
        {
            get { return _newMc; }
            set { _newMc = value; }
        }

        /// <summary>
        /// Null when neither alternative attribute parses as a number.
        /// </summary>
        public double? OldL1
        {
            get { return _oldL1; }
            set { _oldL1 = value; }
        }

        public double? NewL1
        {
            get { return _newL1; }
            set { _newL1 = value; }
        }

        public double? OldDefVal
        {
            get { return _oldDefVal; }
            set { _oldDefVal = value; }
        }

        public double? NewDefVal
        {
            get { return _newDefVal; }
            set { _newDefVal = value; }
        }

        public string OldDefNumVal
        {
            get { return _oldDefNumVal; }
            set { _oldDefNumVal = value; }
        }

        public string NewDefNumVal
        {
            get { return _newDefNumVal; }
            set { _newDefNumVal = value; }
        }

        public string OldFindSubStr
        {
            get { return _oldFindSubStr; }
            set { _oldFindSubStr = value; }
        }
        public string NewFindSubStr
        {
            get { return _newFindSubStr; }
            set { _newFindSubStr = value; }
        }
    }
    #endregion
}
