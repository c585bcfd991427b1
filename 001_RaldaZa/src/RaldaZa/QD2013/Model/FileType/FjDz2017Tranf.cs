/*
 * Turns an XML element into a Document by running the base converter, then stamps it with this
 * converter's category and version and renames its doc files. Depending on a debug flag, whether a
 * cached settings file could be loaded, and whether defaults are allowed, it strips tax-detail
 * rows from a fee table of the converter's own document and renames every unit project. The cache
 * flag reads the settings file lazily and keeps the parsed XML in the shared cache manager.
 * allowSetDefault refuses to switch on while that read fails and no project is set. The remaining
 * helpers parse XML into material rows (recursing into material-type groups), personnel rows, unit
 * names and other-item text.
 */
using RaldaZa.Framework.Common;
using System;
using System.Diagnostics;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PublicControl.datacheck;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QD_Money;
using RaldaZa.QD2013.QDUI.PublicControl.FileTranUE;
using RaldaZa.QD2013.QTFunction;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.Framework;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model.FileType
{
    /// <summary>
    /// Extends the base converter and overrides its letter handling. It keeps its own category,
    /// version and settings-cache state per instance.
    /// </summary>
    class FjDz2017Tranf : FjDzTranf, IFjDzTranf
    {

        /// <summary>
        /// When true, GenerateDocument always strips the tax rows and renames unit projects,
        /// whatever the cache state.
        /// </summary>
        bool isDebugVer = false;

        /// <summary>
        /// Copied verbatim into Document.BzLb by GenerateDocument.
        /// </summary>
        private string BZLB = "20";
        /// <summary>
        /// Copied into Document.Ver by GenerateDocument. The version check may rewrite it to its
        /// first three dot-separated parts.
        /// </summary>
        private string Ver = "2.9.4";
        /// <summary>
        /// Backing field for allowSetDefault. GenerateDocument reads this field directly, so
        /// reading it there never triggers the cache-file read.
        /// </summary>
        private bool _allowSetDefault = false;
        private bool xar = false;
        public FjDz2017Tranf()
            : base()
        {

        }

        /// <summary>
        /// Has the shape GetPropertiesFromDic expects: a per-type property array cache that is
        /// filled on first lookup.
        /// </summary>
        protected Dictionary<Type, System.Reflection.PropertyInfo[]> typePropertiesDic = new Dictionary<Type, System.Reflection.PropertyInfo[]>();

        /// <summary>
        /// Gates the settings-file read in zbkzjCacheFileRead. When the global flag is off, the
        /// cache is reported as unread.
        /// </summary>
        Boolean IsZbkzj()
        {
            return PSetting.isZbKzjs;
        }

        /// <summary>
        /// The setter returns early when the value is unchanged. Only enabling is guarded;
        /// disabling always succeeds.
        /// </summary>
        public bool allowSetDefault
        {
            get { return _allowSetDefault; }
            set
            {
                if (_allowSetDefault == value) return;
                // Short-circuit order matters here: zbkzjCacheFileRead, which may read the file,
                // is evaluated only when enabling. Enabling is refused, and the field stays false,
                // only if the read fails and PSetting.project is null. A loaded project alone is
                // enough to allow it.
                if (value == true && zbkzjCacheFileRead == false && PSetting.project == null)
                {
                    _allowSetDefault = false;
                }
                else
                {
                    _allowSetDefault = value;
                }

            }
        }
        /// <summary>
        /// Becomes true only after a successful read and cache insert, or through the public
        /// setter.
        /// </summary>
        private bool _zbkzjCacheFileRead { get; set; }
        /// <summary>
        /// A success is remembered, but a failure is not. Each read of this property while it is
        /// false retries the file read, so it can do I/O on every access until a read succeeds.
        /// </summary>
        public bool zbkzjCacheFileRead
        {
            get
            {
                if (_zbkzjCacheFileRead == true) return true;
                else
                {
                    try
                    {

                        // Returns false without caching anything, so turning the setting on later
                        // lets the next access try the read.
                        if (!IsZbkzj()) return false;
                        string text = TemplateSolution.XmlSolution.ReadFromText(PathManager.Appsettingpath + @"/zbkzj_2017utf8.bsskzj");

                        // The parsed XML is stored under the file name as its key. AddOrUpdate
                        // replaces whatever a previous read stored there.
                        PSetting.cacheManager.AddOrUpdate("zbkzj_2017utf8.bsskzj", XElement.Parse(text));
                    }
                    catch (Exception e)
                    { return false; }


                    // Reached only when both the parse and the cache insert completed without
                    // throwing.
                    _zbkzjCacheFileRead = true;
                    return true;
                }
            }
            set
            {
                _zbkzjCacheFileRead = value;
            }
        }

        /// <summary>
        /// Any Ver containing "d" passes. Otherwise Ver needs at least three dot parts, a numeric
        /// minor of 3 or more that is not x.3.0, and a major of "2". For example, "2.9.4" splits
        /// into 2, 9 and 4: the minor 9 is at least 3, the version is not 3.0, and the major is 2,
        /// so it returns true. "2.3.0" returns false.
        /// </summary>
        Boolean 是否导则版本大于二点三()
        {
            if (Ver.Contains("d"))
            {
                return true;
            }
            string[] vers = Ver.Split('.');
            if (vers.Count() < 3) return false;
            int minor;
            if (!int.TryParse(vers[1], out minor) || minor < 3)
            {
                return false;
            }

            if (vers[1] == "3" && vers[2] == "0")
            {
                return false;
            }

            if (vers[1] == "1")
            {
                return false;
            }
            if (vers[0] == "2")
            {
                this.Ver = vers[0] + "." + vers[1] + "." + vers[2];
                return true;
            }
            return false;
        }


        /// <summary>
        /// Reconciles fyTable with fee table 1 of the converter's own first doc file. Rows that
        /// fyTable shares with that summary table are taken out of fyTable. Rows are then pruned
        /// from the summary table: machinery-cost duplicates, rows with positive machinery sums,
        /// the rows fyTable had flagged, and rows whose TotalCost cannot be read. Finally, the two
        /// quota machinery amounts on each remaining summary row are normalised.
        /// </summary>
        void AppendZj(FyTable fyTable)
        {
            var zjHzTable = this.document.docFiles.FirstOrDefault().GetFyTable(1);

            // Picks the rows of fyTable with any of the four amounts positive. These rows are
            // later removed from the summary table.
            var fireddx = fyTable.FyItems.Where(zzz =>
            {
                try
                {
                    var ret = zzz.车辆购置 > 0 ||
                              zzz.QiTaQuanXianGuiDing > 0 ||
                              zzz.京外民工一次性交通补助 > 0 ||
                              zzz.NeiLuDingJianAnZhuang > 0;
                    return ret;
                }
                catch (Exception ex)
                {
                    // A row whose getters throw is overwritten with -1 in all four amounts and
                    // still selected, so it is removed from the summary table later.
                    zzz.车辆购置 = -1;
                    zzz.QiTaQuanXianGuiDing = -1;
                    zzz.京外民工一次性交通补助 = -1;
                    zzz.NeiLuDingJianAnZhuang = -1;
                    return true;
                }


            }).ToList();
            // List.Remove deletes the first equal element and ignores rows that are absent. Only
            // rows present in both tables leave fyTable.
            zjHzTable.FyItems.ForEach(u => fyTable.FyItems.Remove(u));
            // The summary rows whose TargetName is "施工机具使用费" are handled together below.
            var shebeis = zjHzTable.FyItems.Where(xzz => xzz.TargetName == "施工机具使用费").ToList();

            var firedxy = shebeis.Find(x => x.NeiLuQiTaShiGongJiJuSheBei != 0);
            var nmGHyz = shebeis.Find(x => x.QiTaQuanXianGuiDing != 0);

            // If one such row has a nonzero NeiLuQiTaShiGongJiJuSheBei and another (or the same
            // row) has a nonzero QiTaQuanXianGuiDing, every "施工机具使用费" row is removed. Otherwise,
            // whichever row was found has its NeiLuQiYongZhongShebei filled.
            if (firedxy != null && nmGHyz != null)
            {
                shebeis.ToList().ForEach(x => zjHzTable.FyItems.Remove(x));
            }
            else if (firedxy != null)
            {
                firedxy.NeiLuQiYongZhongShebei = firedxy.NeiLuQiTaShiGongJiJuSheBei;
            }
            else if (nmGHyz != null)
            {
                nmGHyz.NeiLuQiYongZhongShebei = nmGHyz.ShiGongJiJuSheBeiSum;
            }



            // Selects summary rows with a positive ShiGongJiJuSheBeiSum for removal. A row whose
            // getter throws gets -1 written to that sum and is selected too.
            var makeUp = zjHzTable.FyItems.Where(xzzz =>
            {
                try
                {
                    var ret = xzzz.ShiGongJiJuSheBeiSum > 0;
                    return ret;
                }
                catch (Exception ex)
                {
                    xzzz.ShiGongJiJuSheBeiSum = -1;
                    return true;
                }


            }).ToList();

            makeUp.ToList().ForEach(xzzzz => zjHzTable.FyItems.Remove(xzzzz));

            fireddx.ToList().ForEach(x => zjHzTable.FyItems.Remove(x));
            // Reading TotalCost only probes whether its getter throws. Rows that read normally
            // return false and stay. Rows that throw are given TotalCost -1 and are removed below.
            var debug = zjHzTable.FyItems.Where(xx =>
            {
                try
                {
                    decimal? totk = xx.TotalCost;
                    return false;
                }
                catch (Exception ex)
                {
                    xx.TotalCost = -1;
                    return true;

                }
            }).ToList();



            debug.ToList().ForEach(debugzz => zjHzTable.FyItems.Remove(debugzz));
            int fyerrorCount = 0;

            // Runs over the rows that survived all the removals above.
            foreach (var item in zjHzTable.FyItems)
            {
                try
                {
                    // The sum is computed only to surface a getter exception before the values are
                    // rewritten.
                    var fuckError =
                        item.DingErJsZhiNeiQiYongNeiLuShigongJiju +
                        item.DingErJsZhiNeiqiYongNeiLuQiLuChe;
                }
                catch (Exception exp)
                {
                    // Only the first failing row raises a warning popup, naming its order and
                    // name. Later failures are just counted, so one bad table does not produce a
                    // flood of dialogs.
                    if (fyerrorCount == 0)
                        PopupMessage.ShowWarn(item.Order + "行" + item.Name + ":" + exp.Message + "\r\n" + exp.InnerException);
                    fyerrorCount++;
                }
                // Writes both amounts back through getValue, with null mapped to 0M. A row that
                // read as null ends up with an explicit 0.
                item.DingErJsZhiNeiQiYongNeiLuShigongJiju =
                    item.getValue(u => u.DingErJsZhiNeiQiYongNeiLuShigongJiju ?? 0M);
                item.DingErJsZhiNeiqiYongNeiLuQiLuChe = item.getValue(u => u.DingErJsZhiNeiqiYongNeiLuQiLuChe ?? 0M);

            }
        }
        /// <summary>
        /// Hides the base method with `new` rather than overriding it, so this logic runs only when
        /// called through this type. It post-processes the base result in place and returns the
        /// same instance.
        /// </summary>
        public new Document GenerateDocument(XElement element)
        {
            Document document = base.GenerateDocument(element);
            document.BzLb = this.BZLB;
            document.Ver = this.Ver;
            document.docFiles.ForEach(u => u.Name = "工程文件");
            // The table index comes from the converter's own first doc file and its table count,
            // not from the document being built.
            var zjHzTable = this.document.docFiles[0].GetFyTable(this.document.docFiles[0].FyTables.Count);

            // Gives the first project of the first doc file that has projects the name of the
            // first doc file's first project. "暂无名称" is used when that name is null.
            document.docFiles.FirstOrDefault(u => u.Xiangmus.Count > 0).Xiangmus.FirstOrDefault().Name =
                 document.docFiles.FirstOrDefault().Xiangmus.FirstOrDefault().Name ?? "暂无名称";

            // Tax-detail rows whose name contains "一、税前工程造价" are removed when in debug mode, when
            // the settings file is unavailable, or when defaults are not allowed.
            if (isDebugVer == true || zbkzjCacheFileRead == false || !_allowSetDefault)
            {

                //去除税金明细，减少混乱
                zjHzTable.FyItems.RemoveAll(u => u.Name.Contains("一、税前工程造价"));
            }

            document.工程造价 = gongchengzaojia;

            // Without the settings file, or in debug mode, every unit project in every doc file is
            // renamed to "1#单项".
            if (isDebugVer == true || zbkzjCacheFileRead == false)
            {
                document.docFiles.ForEach(u =>
                                                                                     u.Xiangmus.ForEach(xm =>
                                                                                          xm.Dxgcs.ForEach(dxgc =>
                                                                                                dxgc.Dwgcs.ForEach(dwgc =>
                                                                                                    {
                                                                                                        dwgc.Name = "1#单项";

                                                                                                    }))));
            }


            return document;



        }

        /// <summary>
        /// After the base builds the letter items, this appends extra memo text. For each element
        /// whose Name contains "建设单位管理费", the BianHao and Name of its "rigualia" elements are added
        /// to the memo of the last letter item, each prefixed with ";". This relies on the base
        /// having added at least one item.
        /// </summary>
        protected override void Appendhls(IEnumerable<XElement> elements, HLList hlList, int lv = 0)
        {
            base.Appendhls(elements, hlList, lv);
            elements.Where(u => u.Attribute(XName.Get("Name")).Value.Contains("建设单位管理费")).GetElements("rigualia").ToList().ForEach(x => hlList.hlItems.Last().Memo += ";" + x.Attribute(XName.Get("BianHao")).Value + x.Attribute(XName.Get("Name")).Value);
        }

        /// <summary>
        /// Always keeps the raw other-items XML on the unit project. When the unit has no
        /// other-items node, Qtxm is replaced with an empty list. Otherwise entries are appended to
        /// the existing list.
        /// </summary>
        void AppendQtxm(Dwgc cata,
                        XElement qtxs, XElement xQtxmfInDwgcf)
        {
            cata.Uncommittedqtxm = qtxs;
            if (xQtxmfInDwgcf == null)
            {
                cata.Qtxm = new List<string>();
                return;
            }

            // Holds the first and last QiTaCBoj children. With a single child both entries are the
            // same element, so it is processed twice. With none, both entries are null and are
            // skipped.
            List<XElement> qtObjects = new List<XElement>()
                                           {
                                               xQtxmfInDwgcf.Elements("QiTaCBoj")
                                                   .FirstOrDefault(),
                                               xQtxmfInDwgcf.Elements("QiTaCBoj")
                                                   .LastOrDefault()
                                           };


            Debug.WriteLine(qtObjects.Count);


            qtObjects.ForEach(xQtObject =>
            {
                if (xQtObject == null) return;
                // Matches the Enterprise element in qtxs whose FenBuFenXiangId equals the
                // other-item object's id. Enterprise elements lacking that attribute never match.
                var xQtEntity = qtxs.Descendants("Enterprise").FirstOrDefault(u =>
                {
                    var xAttribute = u.Attribute(XName.Get("FenBuFenXiangId"));

                    return xAttribute != null &&
                           xAttribute.Value ==
                           xQtObject.Attribute(XName.Get("FenBuFenXiangId")).Value;
                });
                // Each matched object adds four strings, one per fixed category. Each string joins
                // the category, the RiGuaLia attribute, the Name and the Budget with CRLF. With
                // one QiTaCBoj child, eight strings are added.
                foreach (var item in new[] { "建筑工程" ,"装饰工程" ,"安装工程","装修工程"})
                {
                    cata.Qtxm.Add(item+ "\r\n" + xQtEntity.getSingleAttrib("RiGuaLia") + "\r\n" + xQtEntity.Attribute(
                        XName.Get("Name")).Value +
                                  "\r\n" + xQtEntity.Attribute(XName.Get("Budget")).Value);
                }

            });



        }



        /// <summary>
        /// Takes the value attribute of the first buildcp and the first buildce under properties.
        /// When either is absent, the matching unit name on the document is left as it was.
        /// </summary>
        protected void SetJsSgDw(Document projectDoc, XElement xe)
        {
            var jsdw = xe.Descendants("properties").Descendants("buildcp");
            if (jsdw.Count() > 0)
            {
                projectDoc.JianSheDanWei = jsdw.First().Attribute(XName.Get("value")).Value;
            }

            var sgdw = xe.Descendants("properties").Descendants("buildce");
            if (sgdw.Count() > 0)
            {
                projectDoc.ShiGongDanWei = sgdw.First().Attribute(XName.Get("value")).Value;
            }
        }

        /// <summary>
        /// A lookup memo: the first call for a type reflects its public properties, drops those
        /// carrying an ItemAttribute (checked with inherit true), and stores the array. Later calls
        /// return the stored array.
        /// </summary>
        protected System.Reflection.PropertyInfo[] GetPropertiesFromDic(Dictionary<Type, System.Reflection.PropertyInfo[]> typePropertiesDic,
                                                                        Type type)
        {
            if (typePropertiesDic.ContainsKey(type)) return typePropertiesDic[type];

            return
                typePropertiesDic[type] =
                type.GetProperties().Where(x => !x.GetCustomAttributes(true).Any(y => y is ItemAttribute)).ToArray();
        }

        /// <summary>
        /// Builds material rows from MARTERIAL elements and recurses into each MATERIALTYPE group.
        /// lb is passed down to the recursive call. Items whose BianHao is already in dict are not
        /// added; only their ZzsbGz is copied onto the existing entry.
        /// </summary>
        protected void AddToDwZyClSbTable(XElement pElement, DwZyClSbTable dwZyClSbTable,
                                       String lb, Dictionary<string, DwZyClSbItemPlus> dict, Dictionary<string, JjMaterialData> xmlDict)
        {

            pElement.Descendants().ToList().ForEach(u =>
            {
                // Elements inside a nested material-type grouping are read by the recursive call.
                if (u.Ancestors().TakeWhile(a => a != pElement).Any(a => a.Name.ToString().ToUpper() == "MATERIALTYPE")) return;
                switch (u.Name.ToString().ToUpper())
                {
                    case "MARTERIAL":

                        #region 基本属性

                        // A new row starts from the id and zlDwmc attributes. The unit label is
                        // looked up in xmlDict by that id, and an empty string is used when the id
                        // is unknown.
                        DwZyClSbItemPlus resource = new DwZyClSbItemPlus();
                        u.Attributes().ForEach(x =>
                        {

                            switch (x.Name.ToString())
                            {
                                case "id":
                                    resource.BianHao = x.Value;
                                    break;

                                case "zlDwmc":
                                    resource.DuoErMeng = x.Value;
                                    break;
                            }
                        });
                        var dw = xmlDict.ContainsKey(resource.BianHao) ? xmlDict[resource.BianHao].unitLabel : "";
                        resource.StringDanWei = dw;
                        resource.DanWei = dw;

                        // Walks all nested elements of the material. VarCBName sets both category
                        // fields to its value attribute, and the listed status-like names are
                        // ignored.
                        u.Descendants().ToList().ForEach(x =>
                        {
                            switch (x.Name.ToString())
                            {
                                case "VarCBName":
                                    switch (x.Attribute(XName.Get("value")).Value)
                                    {
                                        case "主材":
                                            resource.LeiBie = resource.StringLeiBie = "主材";
                                            break;
                                        case "设备":
                                            resource.LeiBie = resource.StringLeiBie = "设备";
                                            break;
                                        default:
                                            resource.LeiBie = resource.StringLeiBie =
                                            x.Attribute(XName.Get("value")).Value;
                                            break;
                                    }
                                    break;
                                case "ZhuangTai":
                                    break;
                                case "ZzsbGz":
                                    break;
                                case "ZhengHeTiJiaoXiShu":
                                    break;
                                case "VarZYTypeOfMaterial":
                                    break;
                                case "VarGroupTypeOfMaterial":
                                    break;
                                case "VarCBPHType":
                                    break;
                                default : 
                                    // Any other child sets the property named after it with the
                                    // first letter uppercased; for example, a child named "abc"
                                    // sets property "Abc" to the child's text.
                                    resource.SetValue(x.Name.ToString()[0].ToString().
                                                  ToUpper() + x.Name.ToString().Substring(1),
                                                       x.Value);
                                    break;
                            }
                        });

                        // The remark feeds both the display remark and Memo. Memo is then cut to
                        // the text after the "材料定价说明：" marker, so "x材料定价说明：y" becomes "y".
                        resource.StringBeiZu = resource.BeiZu;
                        resource.Memo = resource.BeiZu;
                        resource.BuyType = "";
                        if (resource.Memo.IndexOf("材料定价说明：") > -1)
                        {
                            resource.Memo = resource.Memo.Substring(
                                resource.Memo.IndexOf("材料定价说明：") +
                                "材料定价说明：".Count());
                        }




                        #endregion

                        // A duplicate BianHao updates the existing row's ZzsbGz through a cast to
                        // ZZSB instead of adding a second row.
                        if (dict.ContainsKey(resource.BianHao))
                        {
                            ((ZZSB)dict[resource.BianHao]).ZzsbGz = resource.ZzsbGz;

                        }
                        else
                        {
                            dwZyClSbTable.ClSbItems.Add(resource);
                        }

                        break;


                    case "MATERIALTYPE":
                        // The group's value becomes the category for the recursion. When its third
                        // CLLB entry equals the standard labour id, the category collapses to "机械"
                        // if the value contains "机械", and to "人工" otherwise.
                        lb = u.Attribute(XName.Get("value")).Value;

                        if (XMLCommon.getInstance().getCLLB(lb)[2] == XMLCommon.getInstance().标准人工Id)
                        {
                            lb = lb.Contains("机械") ? "机械" : "人工";
                        }


                        this.AddToDwZyClSbTable(u, dwZyClSbTable, lb, dict, xmlDict);
                        break;
                }


            });


        }






        /// <summary>
        /// Try-get style: returns false with a null out value when the attribute is missing, so
        /// callers can branch without a null check.
        /// </summary>
        protected bool JudgeAndGetAttrib(XElement element, string name, out XAttribute xAttribute)
        {
            var xAttribute1 = element.Attribute(XName.Get(name));
            if (xAttribute1 == null)
            {
                xAttribute = null;
                return false;
            }
            xAttribute = xAttribute1;
            return true;
        }

        protected string AttribAsString(XAttribute xAttribute)
        {
            return xAttribute == null ? null : xAttribute.Value;
        }

        /// <summary>
        /// Null or empty text yields defValue. Otherwise Convert.ChangeType parses the text, for
        /// example "12" becomes 12 for int, and it throws on text the target type cannot parse.
        /// </summary>
        protected TValue AttribAs<TValue>(String text, TValue defValue = default(TValue))
        {
            if (string.IsNullOrEmpty(text)) return defValue;
            return (TValue)Convert.ChangeType(text, typeof(TValue));



        }

        /// <summary>
        /// Every descendant of each datacl element is treated as one person record, numbered with a
        /// single counter from 0 across all datacl elements. Each record's descendants fill its
        /// fields by element name. GengZhongQingSe is set to "工种" when sfsg is "是", and a grname
        /// element appearing later overwrites it. The daihao value is the trimmed text parsed as a
        /// decimal.
        /// </summary>
        protected void AddToNewRyjxx(XElement element,HdLogInfo logInfo)
        {
            var no = 0;
            element.Descendants("datacl").ToList().ForEach(
                                                               datacl => datacl.Descendants().ToList().ForEach(
                                                                                                        renyuan =>
                                                                                                            {
                                                                                                                var ren = new RenYuanXinXiItem() { No = no++ };
                                                                                                                renyuan.Descendants().ToList().ForEach(p =>
                                                                                                                                           {
                                                                                                                                               switch (p.Name.ToString())
                                                                                                                                               {
                                                                                                                                                   case "Ryg_modelview_zh_cx":
                                                                                                                                                       ren.Name = p.Value;
                                                                                                                                                       break;

                                                                                                                                                       case "Ryg_modelview_zh_ryname":
                                                                                                                                                       ren.Type = p.Value;
                                                                                                                                                       break;

                                                                                                                                                       case "Ryg_modelview_zh_suninput":
                                                                                                                                                       ren.daihao = p.Value.getValue(u => decimal.Parse(u.Trim()));
                                                                                                                                                       break;
                                                                                                                                                       case "Ryg_modelview_zh_sfsg":
                                                                                                                                                       if (p.Value=="是")
                                                                                                                                                       {
                                                                                                                                                           ren.GengZhongQingSe = "工种";
                                                                                                                                                       }
                                                                                                                                                   break;
                                                                                                                                                   case "Ryg_modelview_zh_grname":
                                                                                                                                                       ren.GengZhongQingSe = p.Value;
                                                                                                                                                       break;

                                                                                                                                                   
                                                                                                                                               }
                                                                                                                                           });

                                                                                                                logInfo.RenYuanXinXiItems.Add(ren);

                                                                                                            }));
        }
    }
}
