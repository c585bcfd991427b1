/*
 * Turns a project XML element into a Document by extending FjDz2017Tranf: GenerateDocument reads
 * BZLB and VER from HEAD/INFO into fields, lets the base class build the document, then marks
 * every top-level gc item and may split one candidate sub-item. Appendhls works out the three-part
 * pricing flag _xmfxf once per instance from the first NT2010 file entry, through a configured
 * script, before the base class loads the file list. AppendQtxm builds one QtxmItem under a unit
 * work from a QTXS element and routes it by its type name. Sub-item types convert row data into
 * fee rows, most other types store raw XML as JSON, and the main, 全费 and 项目分析费 types go to
 * configured handlers keyed by 银行名称. AppendXms turns XMITEM elements into nested XmItem lists and
 * sums their amounts from descendant nodes. Ver, BZLB, _xmfxf, _hlItems and baizhunXmfxf are
 * instance state shared by these calls, so reusing an instance carries values from one file into
 * the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Extension;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.QDBusiness.文件类型转换
{
    /// <summary>
    /// 处理2017新版本xml格式,这个版本的文件格式可能会遇到多行因为类型定义的改变而会打破原先伦理关系的文件
    /// </summary>
    class FjDz2024Tranf : Model.FileType.FjDz2017Tranf, IFjDzTranf
    {
        //主xml的顺序设定规则参见2021部分

        //2021 这个标志被全火车重用了判断某些类的create失败/视为成功创建了文件调整的新版本
        private bool isDebugVer = false;
        /// <summary>
        /// Trimmed text of HEAD/INFO/VER, or "" when it is missing. GenerateDocument tests it for
        /// "-2" and "1". AppendQtxm sets it to "2" only around one AppendXms call and then clears
        /// it to "", not back to its earlier value.
        /// </summary>
        private string Ver;
        /// <summary>
        /// Set only when HEAD/INFO has a BZLB element and MASTER is missing or "0". In every other
        /// case the field keeps whatever an earlier call on this instance stored.
        /// </summary>
        private string BZLB;

        //是否初始化过
        private bool _initedXmfxf = false;
        /// <summary>
        /// Result of the configured three-part pricing script. It is passed on to every 处理… handler
        /// that AppendQtxm calls. It stays false when no NT2010 entry is found, because
        /// _initedXmfxf stops any later attempt.
        /// </summary>
        private bool _xmfxf = false;
        /// <summary>
        /// 是不是指标科主项目
        /// XML文件标志:
        /// BZLB = JK*** 表示是监理工程
        /// </summary>
        /// <returns></returns>
        private bool IsZbkzj()
        {
            //指标科主标志,这个版本的业务程序暂且不实现

            return false;
        }

        public FjDz2024Tranf() : base() { }

        /// <summary>
        /// Declared with new, so it hides the base method rather than overriding it: a call through
        /// a FjDz2017Tranf-typed reference runs the base version. Because the class lists
        /// IFjDzTranf again, calls through that interface map to this method.
        /// </summary>
        public new Document GenerateDocument(XElement element)
        {
            //赋值基础文件中的BZLB指标类别,只有存在的时候才填写
            if (element.Element("HEAD").Element("INFO").Element("BZLB") != null)
            {
                //2018-6-6日修改
                //只有非主项目才设置BZLB
                if (element.Element("HEAD").Element("INFO").Element("MASTER") == null
                    || element.Element("HEAD").Element("INFO").Element("MASTER").Value == "0")
                {
                    // Example: INFO with BZLB "JK01" and MASTER "1" leaves the field unchanged.
                    // With MASTER "0", or with no MASTER element, the field becomes "JK01".
                    BZLB = element.Element("HEAD").Element("INFO").Element("BZLB").Value;
                }
            }

            // A missing VER gives "", which matches neither "-2" nor "1" below, so no candidate
            // sub-item is ever chosen.
            Ver = element.Element("HEAD").Element("INFO").Element("VER")?.Value.需要清除前后空格() ?? "";
            // The base class builds the whole document. Everything after this point only adjusts
            // its gc items.
            var doc = base.GenerateDocument(element);
            //后续保留特性:如果文件类型名称分成了多项造价主项+1项目的主ver,该功能生效
            Fxgc tempxm = null;
            // Every gc item gets 外观模式 4, whether or not it matched. tempxm is written on each
            // match, so the last matching item decides it, and a match with no suitable child
            // resets it to null.
            doc.GcItem.ForEach(u =>
            {
                // Example: with Ver "1", an item with a child named "计算程序造价主-A" matches, and
                // tempxm becomes the first child whose name contains "造价主-". With Ver "-2" every
                // item matches, whatever its children are called.
                if (Ver == "-2" || (Ver == "1" && u.Children.FirstOrDefault(x => x.名称.Contains("计算程序造价主-")) != null))
                {

                    // A child containing "造价主-" is preferred. The first child containing "存根" is
                    // only the fallback.
                    var first = u.Children.FirstOrDefault(x => x.名称.Contains("造价主-"));
                    if (first == null)
                    {
                        first = u.Children.FirstOrDefault(x => x.名称.Contains("存根"));
                    }
                    //201806 修复监理费分割后计算业务程序有错者之须先排掉等待再说2017-->2018
                    if (first != null)
                        tempxm = first;
                    else
                        tempxm = null;
                }
                u.外观模式 = 4;
            });

            // The split below runs only when IsZbkzj is true and 异质FxgcCount finds exactly one
            // visible fxgc whose 外观模式 is not 4.
            if (this.IsZbkzj() && doc.GcItem.异质FxgcCount(u => !u.Hidden && u.外观模式 != 4) == 1)
            {
                //这张尴尬的表就不保存了自动不保存
                if (tempxm != null)
                {
                    var firstGcItem = doc.GcItem.FirstGcItem;
                    var dealtaken = false;
                    if (firstGcItem.UserDefined_edit != null)
                    {
                        // allhl is read with bool.Parse, so "true" or "false" in any letter case
                        // works and any other non-null text throws FormatException. A null value
                        // leaves dealtaken false.
                        var allHl = firstGcItem.UserDefined_edit["allhl"];
                        dealtaken = allHl != null && bool.Parse(allHl);
                    }
                    else
                    {
                        // With no UserDefined_edit, only a 分项工程 first item is checked. If the
                        // first of its siblings is a 单项工程, dealtaken is set when any of that
                        // item's rows has a 分项工程名称 containing the document's XmItem name.
                        if (firstGcItem.GcType == GcType.分项工程)
                        {
                            var children = firstGcItem.Parent.Children;

                            if (children[0].GcType == GcType.单项工程)
                            {
                                children[0].Children.ForEach(u =>
                                {
                                    if (u.行数据 == null) return;
                                    if (u.行数据.分项工程名称.Contains(doc.XmItem.名称))
                                        dealtaken = true;
                                });
                            }
                        }

                    }
                    // The candidate is split only when neither the allhl flag nor the name match
                    // marked it as already handled.
                    if (!dealtaken)
                        tempxm.SplitToCls();
                }
            }



            return doc;
        }

        /// <summary>
        /// Runs the pricing-flag lookup before the base file-list load, so _xmfxf is ready before
        /// any later AppendQtxm call passes it to a handler.
        /// </summary>
        protected override void Appendhls(IEnumerable<XElement> elements, HLList hlList, int lv = 0)
        {
            //在加载文件列表前获取项目概况文件信息
            if (_initedXmfxf == false)
            {
                //获取项目概况的项目三分法设置
                var x = elements.FirstOrDefault(u => u.Element("WJBH").Value.StartsWith("NT2010") && u.Element("WJNL").Value == "1");
                // Only the first entry whose WJBH starts with "NT2010" and whose WJNL is "1" is
                // used, and its GCBH supplies the script arguments.
                if (x != null)
                {
                    var ztBh = x.Element("GCBH").Value;
                    var cds = Config.ZtqdxmSetKey.Split('/');
                    // GCBH is split on '/' and cut to as many parts as Config.ZtqdxmSetKey has.
                    // Example: with a key "a/b" and GCBH "X/Y/Z", the script gets ["X","Y"]. A
                    // shorter GCBH passes all of its parts.
                    var tempObj = Config.获取指定函数($"TranDocument.{this.银行名称}.是否应用项目报价三分法js代码", ztBh.Split('/').Take(cds.Length).ToArray());
                    // The script's result is read through reflection on a property named Item2 and
                    // cast to bool, so the result must expose a boolean Item2 or this line throws.
                    _xmfxf = (bool)tempObj.GetType().GetProperty("Item2").GetValue(tempObj, null);
                }
                // Set even when no entry was found, so recursive calls and later files on this
                // instance never try again.
                _initedXmfxf = true;
            }
            base.Appendhls(elements, hlList, lv);

            // Takes a snapshot of the list after the base load, so the removals below go through
            // the snapshot and not through the list being changed.
            _hlItems = hlList.ToList();
            //  去除指标科造价项目下文件列表里的造价主文件

            if (IsZbkzj() && lv == 0)
            {
                for (int i = lv; i < _hlItems.Count(); i++)
                {
                    if (_hlItems[i].名称.Contains("造价主-"))
                    {
                        // Removes every entry whose name contains "造价主-", at the top level only.
                        hlList.RemoveByItem(_hlItems[i]);
                    }
                }
            }
        }

        /// <summary>
        /// 将取出的project的数据添加到hllist
        /// </summary>
        /// <param name="cata">Dwgc:单位工程</param>
        /// <param name="qtxs">取出的project的数据</param>
        /// <param name="xQtxmfInDwgcf">要添加的hllist</param>
        protected void AppendQtxm(Dwgc cata, XElement qtxs, XElement xQtxmfInDwgcf)
        {

            // Only unit works whose parent is a 分项工程 get an item. Any other unit work returns
            // before anything is added.
            if (cata.Parent == null || cata.Parent.GcType != GcType.分项工程) return;  //直接返回单项的情况不计入考虑范围
            var newQtxm = new QtxmItem();
            // The item is attached before it is filled, so a null qtxs still leaves an empty
            // QtxmItem on the unit work.
            cata.QtxmfInDwgcf.Add(newQtxm);



            if (qtxs != null)
            {
                newQtxm.行数据.OK = true;
                // A QTXS element without a QTXM-CLASS attribute passes the literal string "null"
                // as the class.
                newQtxm.行数据.分项类型 = QtxmItem.xmlQtxmclassToQtxmType(qtxs.HasAttribute("QTXM-CLASS") ? qtxs.Attribute("QTXM-CLASS").Value : "null", qtxs);

                // Project items come from the direct XMITEM children, with their code path taken
                // from each XMITEM's DEXM element.
                AppendXms(qtxs.Elements("XMITEM"), newQtxm.XmList, cata.Parent, "DEXM");
                var yingyong = qtxs.Element("YINGYONG");
                if (yingyong != null)
                {
                    newQtxm.Xmyingyongs.GetYingYongItem(newQtxm.XmList).行数据.应用方式 = yingyong.Value;
                }
            }


            // tempfj reparses the row data as a data object. It feeds the type-name lookup, the
            // 集中报价 test and the configured handlers further down.
            var tempfj = DzXmlTranUtil.StringXmlToData(newQtxm.行数据.ToXmlString());
            //文件中的项目分类需要手动创建
            var configTypeName = 导入国标文件_文件类型.getReplaceItemName(tempfj);
            //treeview里的节点属性
            var itemTypeName = newQtxm.行数据.转换为说明类型;

            // A file-type relation is registered only when both names exist, and the template link
            // is added only when FileTypeAddRelation returns one.
            if (configTypeName != null && !string.IsNullOrEmpty(itemTypeName))
            {
                var addType = new RaldaZa.QD2013.QDBusiness.WinForm.相关联文件().FileTypeAddRelation(configTypeName, itemTypeName);
                if (addType != null)
                {
                    //导入国标文件除了处理转换关系外还为模板xml文件添加模板关系
                    导入国标文件_文件类型.AddEexcel(addType, newQtxm.行数据.Text表名称);
                }
            }


            // The unit work's default child is the one with the unit work's own name and WBS
            // "1.1". A same-named child with an empty WBS copies WBS, 标准分部名称 and SourceType from
            // that default child.
            var defaultgcItem = cata.Children.FirstOrDefault(x => x.名称 == cata.名称 && x.WBSInfo != null && x.WBSInfo.WBS == "1.1");
            var noWBS = cata.Children.FirstOrDefault(x => x.名称 == cata.名称 && x.WBSInfo != null && string.IsNullOrEmpty(x.WBSInfo.WBS));
            //存在fxgc.wbs为空的情况所以要加这一段
            if (noWBS != null)
            {
                noWBS.WBSInfo.WBS = defaultgcItem.WBSInfo.WBS;
                noWBS.WBSInfo.标准分部名称 = defaultgcItem.WBSInfo.标准分部名称;
                noWBS.WBSInfo.SourceType = defaultgcItem.WBSInfo.SourceType;
            }
            // fxgc is the source of the first FxItem whose keyword equals the default WBS.
            // TransConvertDs uses its LevelNumber when it generates the row text.
            var fxgc = cata.FxItemContainer.FxItems.FirstOrDefault(u => u.MySource.MySource.KeyWord == defaultgcItem.WBSInfo.WBS).MySource;

            // 清单子项 and 定额子项 items convert their changed rows into fee rows through TransConvertDs,
            // store the XML as JSON and return here.
            if (itemTypeName == 会判类.工程三分法会判.清单子项 || itemTypeName == 会判类.工程三分法会判.定额子项)
            {
                #region 清单转为定额功能(清单列表为基础的定额)
                // Converts one row with the converter named by transc, loads the JSON result as
                // XML and builds text row data from it. It then merges the 定额 text into cinfo,
                // creates one HLItem with a position path and appends it to the first XmItem's fee
                // list.
                Action<JsonNode, string> TransConvertDs = delegate (JsonNode u, string transc)
                {
                    var itemnew = u.ToDataItem();
                    //转换为定额专用
                    var tempv = qdConvertDsHelper.GetConvert(transc)(itemnew);
                    var jsoninfo = tempv.ToJson();
                    var htmldoc = new System.Xml.XmlDocument();
                    htmldoc.LoadXml(jsoninfo);
                    htmldoc.PreserveWhitespace = true;
                    //获取该html根节点
                    System.Xml.XmlElement htmlRoot = htmldoc.DocumentElement;
                    传统计价程序元素转新标准计价程序元素.这里debug(htmlRoot);
                    var rowInfoNode = qdExtend.NodeConver.RawyXml2NodeList(htmlRoot)["rowinfo"];
                    var datarowfordingdantext = HLItem.定额计价Htmldata_gendata(cata.LevelNumber, htmlRoot, rowInfoNode, fxgc.LevelNumber, onlyForItemToText: true);

                    //写入之前先判断清单模式,采用完全定额模式则不写入
                    if (datarowfordingdantext["DEFAULT.text.full.dinge"] == null)
                    {
                        if (datarowfordingdantext["DEFAULT.text.cinfo"] == null)
                        {
                            dzlib_json_info.Set_json_Item(datarowfordingdantext, new JsonNode(htmlRoot)
                          .FirstOrDefault(x => x.list(y => y["name"] == "DataItem_text_single"))
                          .FirstOrDefault(y => y.HasList("text_cinfo"))
                          .FirstOrDefault(z => z["attribute"]["name"] == "DEFAULT.text.cinfo")
                          .FirstOrDefault(a => a["element"]["table"] == "textarea")
                          //2017版本由于文本
                          .FirstOrDefault(b => b.HasList("textarea"))
                          .FirstOrDefault(c => c["attribute"]["id"] == "DEFAULT.fxgc.gcinfo")
                          .Factory(icc => icc["kv"] = icc["kv"] == null ? datarowfordingdantext["DEFAULT.text.cinfo"] : icc["kv"]));
                        }
                        datarowfordingdantext["DEFAULT.text.cinfo"] = null;
                    }
                    else
                    {
                        //编制概况为空
                        if (datarowfordingdantext["DEFAULT.text.cinfo"] == null)
                        {
                            // With no cinfo yet, the full 定额 text becomes cinfo as it stands.
                            datarowfordingdantext["DEFAULT.text.cinfo"] = datarowfordingdantext["DEFAULT.text.full.dinge"];
                        }
                        else
                        {
                            //有编制 和增加下个换行尝试
                            var full = datarowfordingdantext["DEFAULT.text.full.dinge"].ToString();
                            //已经包括换行就不加了
                            if (full.IndexOf(datarowfordingdantext["DEFAULT.text.cinfo"].ToString()) == -1)
                            {
                                // Example: full "A" and cinfo "B" give "A\nB". If full already
                                // contains "B", cinfo stays "B".
                                datarowfordingdantext["DEFAULT.text.cinfo"] = full + "\n" + datarowfordingdantext["DEFAULT.text.cinfo"];
                            }


                        }
                        // The full text is cleared in this branch, so afterwards only cinfo
                        // carries the merged text.
                        datarowfordingdantext["DEFAULT.text.full.dinge"] = null;
                    }

                    var itempos = new PsStructInfo();
                    var tempHlitem = new HLItem.DefaultHLItem();
                    // IS_DEFAULT_KIND is cast straight to bool, so a null or non-bool value
                    // throws. A default-kind item keeps an empty path, and a row whose XMBH
                    // contains "JK44-" is marked 进度款.
                    if ((bool)datarowfordingdantext["IS_DEFAULT_KIND"] == true)
                    {
                        tempHlitem.m_bIsDefaultKind = true;
                        tempHlitem.CreateItem.AfterInvoke();
                        //确认数据不是清单转化定额项的时候设置成 进度款
                        if (u.Element("XMBH").Value.IndexOf("JK44-") != -1) tempHlitem.行数据.待定类型 = WBSTYPE.进度款;
                        tempHlitem.行数据.原始Xml = tempHlitem.行数据.ToXmlString();
                        itempos.itemstruct = tempHlitem;
                        itempos.itempath = new List<int>();
                    }
                    else
                    {
                        // The created item's XmData and its parent XmData are captured before
                        // AfterInvoke, then detached from their lists. Their IDs start the
                        // position path.
                        var ytfxxm = tempHlitem.CreateItem.XmData;
                        var ytdwxm = ytfxxm.XmData;
                        tempHlitem.CreateItem.AfterInvoke();
                        ytfxxm.XmData.ChildXmList.Remove(ytfxxm);
                        ytdwxm.ParentXmList.Remove(ytdwxm);
                        tempHlitem.行数据.原始Xml = tempHlitem.行数据.ToXmlString();
                        itempos.itemstruct = tempHlitem;
                        // Path: the two detached IDs, 直接费合计 times 100, then 0 when XMBH is exactly
                        // "JK44-1" and baizhunXmfxf is set, else 1.
                        itempos.itempath = new List<int>()
                {
                    ytdwxm.ID,
                    ytfxxm.ID,
                    tempHlitem.行数据.直接费合计*100,
                    u.Element("XMBH").Value=="JK44-1" && this.baizhunXmfxf!=null?0:1
                };
                    }

                    // When a 助记符 exists, 备用字符串 is parsed, passed through Set_kv and serialized
                    // back.
                    if (tempHlitem.行数据.助记符 != null)
                    {
                        //强制需要这个
                        var m_hljson = tempHlitem.行数据.原始数据.备用字符串.ToJson();

                        tempHlitem.行数据.原始数据.备用字符串 = m_hljson.Set_kv().ToJson();
                    }

                    // Each converted row is appended to the fee list of the first XmItem of this
                    // QtxmItem.
                    newQtxm.XmList.FirstXmItem.FyList.AppendItem(itempos);
                    //手动修改费用项目的hljson数据

                    newQtxm.行数据.明细列名列表 = newQtxm.XmList.掐头(true).生成费用文件列表辅助();
                    // The column list is rebuilt after every appended row, and every column is
                    // reset to 外观模式 0.
                    newQtxm.行数据.明细列名列表.每个.ForEach(x => x.外观模式 = 0); //总不能保留不一致的行吧
                };



                // For 清单子项, the nested FJ/FJXX/FJ file list is first loaded into 明细列名列表 through
                // this class's Appendhls at level 0.
                if (itemTypeName == 会判类.工程三分法会判.清单子项)
                {
                    // 20180830 这里的类型字段错了，应该是老标格式, 这就有一个新的fjnl字段表示新旧标准 
                    // 20180906 旧标的 工程量清单 费用定义列表 分项子表名称 如果只有一行则使用费用文件列表 否则使用文件夹 fjnl 能作为判断条件么......
                    // <FJ><FJXX><FJ><QTMC>工程量清单</QTMC>标准格式<FJXX><FJ><WJMC>---------项目费用明细表</WJMC>费用文件列表
                    Appendhls(qtxs.Element("FJ").Element("FJXX").Elements("FJ"), newQtxm.行数据.明细列名列表, 0);
                    //工程三分法如果是子项需要强制保存所有的
                    var tempRoot = new XElement("ROOTS", qtxs);
                    XNamespace xns = "RowChangedXml";
                    // RowChanged elements in the "RowChangedXml" namespace are removed first, so
                    // only the RowData values reach the conversion and the saved XML.
                    tempRoot.Descendants(xns + "RowChanged").Remove();
                    foreach (var one in tempRoot.Descendants(xns + "RowData"))
                    {
                        TransConvertDs(one.Value, "定额项/清单项-CHANGED");
                    }

                    // Stores the wrapped QTXS, after the removal, together with the parent's QTXMF
                    // as one JSON object, both indented.
                    newQtxm.行数据.Text_分项子项 = Newtonsoft.Json.JsonConvert.SerializeObject(new
                    {
                        qtxs = tempRoot.ToString(),
                        qtxmf = xQtxmfInDwgcf.ToString()
                    });
                }
                else
                {
                    //工程三分法如果不是子项需要强制保存所有的
                    var tempRoot = new XElement("FAKE-ROOT", qtxs);
                    XNamespace xns = "RowChangedXml";
                    // Element looks only at the wrapper's direct children. This matches only when
                    // qtxs itself is a RowChangedXml element in that namespace, and only its first
                    // RowData is converted.
                    var node = tempRoot
                        .Element(xns + "RowChangedXml");
                    if (node != null)
                        TransConvertDs(
                        node
                        .Element(xns + "RowData")
                        .Value, "清单项/定额项-CHANGED"
                        );
                    // Unlike the 清单子项 case, the QTXS text here is saved without formatting.
                    newQtxm.行数据.Text_分项子项 = Newtonsoft.Json.JsonConvert.SerializeObject(new
                    {
                        qtxs = tempRoot.ToString(System.Xml.Linq.SaveOptions.DisableFormatting),
                        qtxmf = xQtxmfInDwgcf.ToString()
                    });
                }

                return;
                #endregion
            }
            else if (itemTypeName != 会判类.工程三分法会判.主
                && itemTypeName != 会判类.工程三分法会判.全费主
                && itemTypeName != 会判类.工程三分法会判.全费定额
                && itemTypeName != 会判类.工程三分法会判.项目分析费)
            {
                // Any type other than 主, the 全费 types and 项目分析费 stores the raw XML compactly
                // and stops here. Null inputs become null fields.
                newQtxm.行数据.Text_分项子项 = Newtonsoft.Json.JsonConvert.SerializeObject(new
                {
                    qtxs = qtxs == null ? null : qtxs.ToString(SaveOptions.DisableFormatting),
                    qtxmf = xQtxmfInDwgcf == null ? null : xQtxmfInDwgcf.ToString(SaveOptions.DisableFormatting)
                });
                return;
            }

            //大于等于0会被赋予真的模式
            int itemIndex2 = 0;
            // Path for the main type: when baizhunXmfxf is still null, the XMITEM list is rebuilt
            // into a split block, and that QtxmItem then becomes baizhunXmfxf.
            if (newQtxm.XmList.Count >= 0)
            {
                /*
                判断是否为集团招投标(主文件才能传播到baizhunXmfxf)
                1.如果这个个是招投标项目类型(itemTypeName == 会判类.工程三分法会判.主)
                2.是第一个工程 itemIndex2 == 0
                3.主项目的项目分析费之前文件为空 baizhunXmfxf == null
                4.尝试从文件分割出三个项目并且这个文件是定额计算程序的计算程序而不是"-工程-"下的文件 
                一个切换用的小技巧*/
                //1
                if (itemTypeName == 会判类.工程三分法会判.主)
                {
                    //2
                    if (itemIndex2 == 0)
                    {
                        //3 
                        if (baizhunXmfxf == null)
                        {
                            //4
                            newQtxm.
                                XmList.
                                GetAppendXmItemByqt(会判类.工程三分法会判.项目切分.对应的块名).
                                GetOrAddFyList(null).
                                Add(new FyItem() { });
                            //需要添加并且 items作为树引用无法直接使用. 
                            var contain = qtxs.GetXElementsThrouthXNames(new string[] { "XMITEM" }).ToList();

                            // Rewrites an XMITEM's XMBH as "{parent item id}/{level id}/{item id}"
                            // and sets XMNL to "1". Example: ids "P", "L" and "X" give "P/L/X".
                            Action<XElement, XmItem> fix = (u, x) =>
                           {
                               u.Element("XMBH").Value = FormatC.f0("{0}/{1}/{2}", x.ParentXmList.ParentXmItem.ID, cata.LevelNumber.ID, x.ID);
                               u.Element("XMNL").Value = "1";//项目内码设置为真把他们都添加到rowchange假装这里是更改数据
                           };
                            // contain lists the XMITEM elements of qtxs. Indices 0, 1 and 2 are
                            // used below, so at least three must exist.
                            fix(contain[2], newQtxm.XmList.FirstXmItem);
                            //没有装过
                            var kk = contain[1];
                            XmItem newNode = null;
                            var p = new XmList()
                            {
                                new XmItem() { }
                            }.FirstXmItem;
                            // A fresh XmItem is inserted first under the first item, and its
                            // source is set to the second XMITEM.
                            newQtxm.XmList.FirstXmItem.ChildXmList.Insert(0, p);
                            newQtxm.XmList.FirstXmItem.ChildXmList[0].MySource.MySource = kk;
                            // Ver is "2" only while the second XMITEM is appended, and it is then
                            // cleared to "".
                            this.Ver = "2";
                            //将xmreader赋值
                            AppendXms(contain.Skip(1).Take(1), newQtxm.XmList, cata.Parent, "DEXM");

                            newNode = newQtxm.XmList.FirstXmItem.ChildXmList[0].MySource;
                            //引用XmItemSource.XmListGetOrAddByqt跳过继承.
                            //用第二个排第一个 并加入默认模式
                            this.Ver = "";

                            // When the source node has children, an item with 拉伸 30000 goes first,
                            // and the former first child, now at index 1, gets the first XMITEM as
                            // its source. Otherwise a single item takes the second XMITEM's XMBH
                            // as ID and the first XMITEM as source. baizhunXmfxf is then set, so
                            // this rebuild does not repeat while it stays non-null.
                            if (newNode.ChildXmList.Count != 0)
                            {

                                newNode.ChildXmList.Insert(0, new XmItem(newNode.ChildXmList) { 拉伸 = 30000 });
                                //这个拉伸参数主要作用于ExtendWithRatioR流程兼容却计价模式下的三级流程固定30000的作用方式，旧版本软件再次导入会使用30000（原值400000.是考虑计价时兼容金额匹配过程但是实际计价是不需要兼容的因为是定额固定文件作用方式）
                                newNode.ChildXmList[1].MySource.MySource = contain[0];
                                //注意如果是后续所有流程都是作为文件调整 混入的作用方式.则不需要静默覆盖总结一下. 包括以下情况
                                //1.专家费/打印费/招标公告费 从项目文件中引入, 属于 -工程-(分项) 文件下的 QTXM 属性
                                //2.项目固定费用文件加载,属于项目报价三分法() 下的文件,这是一个计算程序 文件夹. 所以招投标的两个固定价格的文件都需要一起这样处理.项目分析费部分
                            }
                            else
                            {
                                //只添加一个文件
                                newNode.ChildXmList.Insert(0, new XmItem(new XmList()) { ID = kk.Element("XMBH").Value });
                                newNode.ChildXmList[0].MySource.MySource = contain[0];
                            }
                            //为了让项目分析费总是能拿到计价数据,在集团随便设置一个工程否则认为无法加载
                            baizhunXmfxf = newQtxm;
                        }
                    }
                }
            }

            var cataXm = cata;



            Fxgc fjnl;

            // A ROOT fee row with quantity "1" is added to tempfj before any handler receives it.
            tempfj.GetOrAddFyList(null).Add(new FyItem() { 数量 = "1", 名称 = "ROOT" });
            //201810 处理设计预算主文件名称为 "计算程序文件 " 导致无法替换的bug.
            XContainer tempxc = qtxs;
            var nodexmItem = newQtxm.XmList.FirstXmItem;
            // With no items, or a first item with no children, the 集中报价 handler runs when the data
            // matches the pattern 集中\s*报价, and the main-load handler runs otherwise. In both cases
            // fjnl stays null.
            if (newQtxm.XmList.Count == 0 || nodexmItem.ChildXmList.Count == 0)
            {
                //若引入来的文件是 集中报价 
                if (DzXmlTranUtil.DataToFixedString(tempfj, @"集中\s*报价") == true)
                {
                    //是不是三代标
                    Config.获取指定函数($"TranDocument.{this.银行名称}.处理集中报价项目数据结构", cata, newQtxm, itemTypeName, tempxc,
                        会判类.判断工程标准方法.是定额标准, _xmfxf, cata.LevelNumber.ID);
                    fjnl = null;
                }
                else
                {
                    Config.获取指定函数($"TranDocument.{this.银行名称}.处理主项目加载数据结构", cata, newQtxm, itemTypeName, null,
                        会判类.判断工程标准方法.是定额标准, _xmfxf, cata.LevelNumber.ID);
                    fjnl = null;
                }
            }
            else
            {
                // The insert handler gets "parent item name:unit work name". Its result's Item3
                // becomes fjnl, and Item2 replaces 是定额标准 in the 集中报价 call below.
                var tempinfo = Config.获取指定函数($"TranDocument.{this.银行名称}.处理文件插入数据结构关系指定", $"{cataXm.父级XmList.父级Xm.名称}:{cataXm.名称}", itemTypeName, tempfj,
                    会判类.判断工程标准方法.是定额标准, _xmfxf, cata.LevelNumber.ID);
                fjnl = (Fxgc)tempinfo.Item3;
                if (DzXmlTranUtil.DataToFixedString(tempfj, @"集中\s*报价") == true)
                {
                    Config.获取指定函数($"TranDocument.{this.银行名称}.处理集中报价项目数据结构", cata, newQtxm, itemTypeName, tempxc,
                       tempinfo.Item2, _xmfxf, cata.LevelNumber.ID);
                }
            }


            //直接使用htmldata做数据转换,尽量避免使用几乎弃用的dataitem
            Action<JsonNode, string> TransConvert = delegate (JsonNode u, string transc)
            {
                // Converts a row to a DataItem and appends it to the level's QtItems. For the
                // PCLASS_IS_CLASSID type, a 4-character classid that is not among the bidding
                // files first sets XMBH from a leaf search.
                var itemnew = u.ToDataItem();
                //强制添加费用行到之前清单pclass为clasid的节点
                if (itemTypeName == 会判类.会判信息.PCLASS_IS_CLASSID.ToString())
                {
                    //主清单项目转pclass
                    var classid = Wuzhi_Plus.新code2xmid(cata.LevelNumber.ID);
                    if (签章工具.sourceBiddingFiles.Any(x => x["clist"]["classid"] == classid))
                    {
                        //如果默认使用转换后模式cata.LevelNumber.QtItems.Add(itemnew);直接添加也可以
                    }
                    else
                    {
                        if (classid.Length == 4)
                        {
                            var code = "N/A";//不存在的code
                            Action<XmItem> findByCodebin = null;
                            // Recursive walk: only leaves are compared, and a later matching leaf
                            // overwrites an earlier one. When no leaf matches, XMBH becomes "N/A".
                            findByCodebin = n =>
                            {
                                if (n.ChildXmList.Count > 0)
                                {
                                    n.ChildXmList.List.ForEach(x =>
                                    {
                                        findByCodebin(x);
                                    });
                                }
                                else
                                {

                                    if (Wuzhi_Plus.新code2xmid(n.ID).Substring(0, 2) == classid)
                                    {
                                        code = n.ID;
                                    }
                                }
                            };
                            // The search starts at the first top-level item whose ID begins with
                            // the two characters compared against classid.
                            findByCodebin(_doc.XmItem.ChildXmList.FirstOrDefault(x => x.ID.Substring(0, 2) == classid));
                            itemnew["XMBH"] = code;
                        }

                    }
                }
                // Every converted item is appended, whichever branch above ran.
                cata.LevelNumber.QtItems.Add(itemnew);
            };
            //转换为文本文件,这个不可能出问题
            if (itemTypeName == 会判类.工程三分法会判.全费主 || itemTypeName == 会判类.工程三分法会判.全费定额)
            {

                // Only 全费定额 converts qtxs. Both 全费 types then store the raw XML data, set OK to
                // false and return.
                if (itemTypeName == 会判类.工程三分法会判.全费定额)
                {
                    TransConvert(qtxs, 会判类.工程三分法会判.全费定额切换.对应的块名);
                }

                //新的方式基于数据转换为文本
                newQtxm.行数据.Text_分项子项 = newQtxm.原始XML数据;
                newQtxm.行数据.OK = false;



                return;
            }


            // For 项目分析费, fjnl is renamed or destroyed depending on its name. The WZ attribute then
            // decides whether a new fxgc and a new baizhunXmfxf are created.
            if (itemTypeName == 会判类.工程三分法会判.项目分析费)
            {

                //如果值不为空
                if (qtxs != null)
                {
                    //首先剔除 建安文件夹
                    if (fjnl.GcItem.Name == "建安文件" || fjnl.GcItem.Name == "建安文件总-a文件")
                    {
                        fjnl.Destory();
                    }
                    //去代码化
                    if (fjnl.GcItem.Name == "a-建安文件总")
                    {
                        fjnl.GcItem.Name = "C-过渡期三分法文件(兼容总-a文件模式)";
                    }
                    if (fjnl.GcItem.Name == "ZCJLF.JBT")
                    {
                        fjnl.GcItem.Name = "计算程序(项目分析费)";
                    }
                    // A missing WZ attribute counts as "com.xlkj.project_0".
                    var wz = qtxs.HasAttribute("WZ") ? qtxs.Attribute("WZ").Value : null;

                    //默认继承同层第一个文件的WJFLJC.
                    if (wz == null) wz = "com.xlkj.project_0";
                    // For the first "project_1" entry with no baizhunXmfxf, a new fxgc is created
                    // under the unit work and given a new QtxmItem. WZ is rewritten to
                    // "com.xlkj.project_0_{level id}_0" and the QTXS text is kept in vt.项目分析费.
                    if (wz == "com.xlkj.project_1" && baizhunXmfxf == null)
                    {

                        //普通文件
                        var newgc = cata.CreateFxgc();
                        var newwz = newgc.LevelNumber;
                        baizhunXmfxf = new QtxmItem();
                        newgc.dwQtxmf.Add(baizhunXmfxf);
                        qtxs.Attribute("WZ").Value = $"com.xlkj.project_0_{newwz.ID}_0";
                        vt.项目分析费 = qtxs.ToString();
                    }
                    if (wz == "com.xlkj.project_1")
                    {
                        if (baizhunXmfxf.序列 == 0)
                        {
                            int idx1 = 0;
                            // Counts items whose 序列 is below that of "C-过渡期三分法文件(兼容总-a文件模式)". The
                            // return only ends one lambda call, so every later item at or above
                            // that 序列 sets fjnl.序列 and a key again.
                            cata.QtxmfInDwgcf.ForEach(x =>
                            {
                                if (x.序列 < FxItem.名称转序列("C-过渡期三分法文件(兼容总-a文件模式)")) idx1++;
                                else if (x.序列 >= FxItem.名称转序列("C-过渡期三分法文件(兼容总-a文件模式)"))
                                {
                                    fjnl.序列 = idx1 + 1;
                                    //文件继承类容
                                    new FxItem(x).Key = fjnl.GetValue("ID").ToString() + "_" + idx1;
                                    return;
                                }
                            });
                        }
                    }


                    if (wz == "com.xlkj.project_1")
                    {
                        // Unless fjnl is named "无项目分析费文件", the current baizhunXmfxf is destroyed
                        // and replaced by a new one. The raw XML is stored and both pretreatment
                        // steps run. Otherwise fjnl itself is destroyed.
                        if (fjnl.GcItem.Name != "无项目分析费文件")
                        {
                            baizhunXmfxf.Destory();
                            baizhunXmfxf = new QtxmItem();
                            //新增项目分析费,projectv2兼容旧版本,在这里防止出问题
                            newQtxm.行数据.Text_分项子项 = newQtxm.原始XML数据;
                            newQtxm.行数据.OK = false;
                            //这个文件缺少预备费等表格定义,在这里进行处理tbf
                            var tempdata = this.ProjectPretreatment(qtxs);
                            //条目费用清理
                            Config.获取指定函数("TranDocument." + this.银行名称 + ".ProjectPretreatment",
                                           null, tempfj, false);
                        }
                        else
                        {
                            fjnl.Destory();
                        }
                    }
                }
                return;
            }
            //子项数据第二个文档才是新的,第一个是原始的tbf需要处理,不存入所以不需要添加
            return;
        }

        /// <summary>
        /// Builds nested XmItems for each element whose XMNL is "1". An element without XMNL gives
        /// "" and is skipped. Codes come from the deName element, split on '/' and upper-cased.
        /// </summary>
        protected void AppendXms(IEnumerable<XElement> elements, XmList xmList, RaldaZa.QD2013.Model.Fxgc fxgc, string deName = "DEXM")
        {
            //将qtxs转换为clist清单.
            //增值税主文件直接添加,修复id版本的增值税计算程序
            var results = elements.ToList();
            if (results != null && results.Count > 0)
            {
                var nodes = results.Where(u => u.GetValue("XMNL", "").Equals("1"));

                nodes.ForEach(x =>
                {
                    var codes = x.Element(deName).Value.Split('/');

                    //检测代大写,在这里进行处理,可能是不兼容javasript的文件解析导致转换为大写了,dxf文件特有现象

                    codes = codes.Select(u => u.ToUpper()).ToArray();


                    var elementList = xmList;
                    var qdlb = x.GetValue("QDLB").StringValueToQdleibie();
                    for (int i = 0, count = codes.Length; i < count; i++)
                    {
                        // Both parts are worked out for every segment, including the three skipped
                        // just below.
                        var code = Wuzhi_Plus.获取项目bh(codes[i]);
                        var zyh = Wuzhi_Plus.获取专业bh(codes[i]);

                        // The first three segments are skipped. Example: "A/B/C/D/E" walks or
                        // creates D and then E under it, and the lookup after the loop searches
                        // E's child list for "E", so a new leaf with ID "E" is created under E. A
                        // code such as "A/B/C" puts leaf "C" straight into xmList.
                        if (i < 3) continue;
                        var one = elementList.Where(y => codes[i] == y.ID).FirstOrDefault();
                        if (one == null)
                        {
                            var obj = new XmItem() { ID = codes[i], 行数据 = { 助记符 = code } };
                            //Hl附加信息
                            {
                                obj.行数据.工程分类 = 会判类.工程分类代码(qdlb, i == 0 ? "" : code, zyh);
                            }
                            one = obj;
                            one.行数据.名称 = "项目" + codes[i];
                            one.父级ID = elementList.父级ID;
                            elementList.Add(one);
                        }
                        if (one.ChildXmList == null)
                        {
                            // A node without a child list gets one before the walk goes down into
                            // it.
                            one.ChangeToEditList();
                        }
                        elementList = one.ChildXmList;
                    }


                    var curXmItem = elementList.Where(y => codes[codes.Length - 1].Equals(y.ID)).FirstOrDefault();

                    if (curXmItem == null)
                    {
                        //如果在insert目录出现这个节点肯定不会存在,所以需要新建
                        curXmItem = new XmItem() { ID = codes[codes.Length - 1] };
                        elementList.Add(curXmItem);
                    }
                    curXmItem.行数据.名称 = x.Element("XMMC").Value;
                    curXmItem.父级ID = elementList.父级ID;
                    //201811增值税自带的hl属性，将其存储在Item中
                    var tempd = x.Element("CHILDHL");
                    if (tempd != null)
                    {
                        var datastr = x.Element("CHILDHL").Value;
                        curXmItem.行数据.取费表文件内码 = datastr;
                    }

                    //新格式将金额直接存储于节点中项目一级别的节点不需要计算
                    var pronode = name2idditemhandle(curXmItem);
                    // A JE attribute on the node from name2idditemhandle is used directly as 预计值.
                    // decimal.Parse throws on text it cannot read. Otherwise the four amounts are
                    // summed over the descendant nodes.
                    if (pronode != null && pronode.HasAttribute("JE"))
                    {
                        curXmItem.行数据.预计值 = decimal.Parse(pronode.Attribute("JE").Value);
                    }
                    //尝试获取最顶层文件项目金额
                    else
                    {
                        // For a descendant whose XMBH is in id2qdhsfje, the mapped value times
                        // 10000, rounded to 2 places, is used. Example: 1.2 gives 12000. Other
                        // descendants give their JE or HTJE attribute, or 0.
                        curXmItem.合同金额 = x.Descendants().Sum(u =>
                        {
                            //带JE属性的项目XML
                            var currentNode = u.Attribute("JE") ?? u.Attribute("HTJE");
                            if (u.Element("XMBH") != null && id2qdhsfje.ContainsKey(u.Element("XMBH").Value))
                            {
                                var ale = Math.Round(id2qdhsfje[u.Element("XMBH").Value] * 10000, 2);
                                return ale;
                            }
                            return currentNode == null ? 0 : 数学类.获取正确金额(currentNode.Value);
                        });
                        curXmItem.公程费 = x.Descendants().Sum(u =>
                        {
                            var currentNode = u.Element("GCF");
                            //这里下载金额除以12980可以获取到工程费   
                            if (u.Element("XMBH") != null && id2qdhsfje.ContainsKey(u.Element("XMBH").Value))
                            {
                                // Example: a mapped value of 1.298 gives 12980 / 12980 = 1.00.
                                var ale = Math.Round(id2qdhsfje[u.Element("XMBH").Value] * 10000 / 12980, 2);
                                return ale;
                            }

                            return currentNode == null ? 0 : 数学类.获取正确金额(currentNode.Value);
                        });
                        curXmItem.分包金额 = x.Descendants().Sum(u =>
                        {
                            var currentNode = u.Element("HTGCJE");
                            if (u.Element("XMBH") != null && id2qdhsfje.ContainsKey(u.Element("XMBH").Value))
                            {
                                // The mapped value times 10000, less the descendant's GCF.
                                // Example: 2 with GCF 5000 gives 15000.
                                var ale = Math.Round(id2qdhsfje[u.Element("XMBH").Value] * 10000 - (u.Element("GCF") == null ? 0 : 数学类.获取正确金额(u.Element("GCF").Value)), 2);
                                return ale;
                            }
                            return currentNode == null ? 0 : 数学类.获取正确金额(currentNode.Value);
                        });
                        // 预计值 sums only GCTZZ elements and ignores id2qdhsfje.
                        curXmItem.行数据.预计值 = x.Descendants().Sum(u =>
                        {
                            var currentNode = u.Element("GCTZZ");
                            return currentNode == null ? 0 : 数学类.获取正确金额(currentNode.Value);
                        });
                    }

                    // LCRQ is read without a null check, so every XMITEM handled here must have
                    // one.
                    curXmItem.行数据.计价编制时间 = x.Element("LCRQ").Value;
                    // QDLB is stored only when 首先Element_专业 finds one.
                    var tempJc = x.首先Element_专业("QDLB");
                    if (tempJc != null)
                    {
                        curXmItem.行数据.解析使用HLXML = tempJc.Value;
                    }

                });
            }
        }
    }
}
