/*
 * Converts a national-standard project XML into a Document. GenerateDocument sends files whose
 * HEAD/INFO/GCTZ contains "^^TYPE:SLAVE" to NationalStandard2Document and all others to a new
 * FjDz2017Tranf. NationalStandard2Document builds the gc tree from the WorkBook/GCBODY elements
 * and registers each created node in nodeMap under its GCBH. It picks one of two building schemes,
 * depending on whether the first GCBH contains the project number, then loads the file list and
 * collapses levels that hold a single item. AppendXms builds item trees with amounts, Appendhls
 * attaches file lists to the unit works, and AppendFyTable fills a fee table. AppendFyTable reads
 * and changes the static SourceTran maps and the instance counter yqDealCount.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Common;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.QDBusiness.文件类型转换
{
    public partial class 导入国家标准xml文件 : IFjDzTranf
    {
        #region 工程量清单转换
        List<HLItem> _hlItems;
        /// <summary>
        /// The order matters: the gc tree and nodeMap are complete before Appendhls runs, and the
        /// collapse steps come last.
        /// </summary>
        private Document NationalStandard2Document(XElement element)
        {
            var doc = new Document();

            var source = element.Element("WorkBook");
            // GCHEAD must contain XMBH and XMMC. Their values become the document number and name
            // used for every match below.
            doc.编号 = source.Element("GCHEAD").Element("XMBH").Value;
            doc.名称 = source.Element("GCHEAD").Element("XMMC").Value;

            doc.GcItem = 导入国家标准xml文件.CreateGc(doc.编号, doc.名称);

            var gcElements = source.Element("GCBODY").Elements();
            // Only the first GCBODY child decides the scheme, and an empty GCBODY throws here.
            var firstElement = gcElements.FirstOrDefault().Element("GCBH").Value;

            //判断单项or单位
            if (firstElement.Contains(doc.编号))
            {
                //xml里第一级所有gc的父gcItem为文档下的第一个gcItem,如果项目是单项工程不需要创建这一层dxgc
                var parentGcItem = doc.GcItem.FirstGcItem;

                // Scheme used when the first GCBH contains the project number. Children go under
                // the document's first gc item, and parents are looked up among the gcItem
                // grandchildren.
                var gcnodes = gcElements.Elements("gcItem");



                Action<XElement, GcCatalog> action;
                
                //判断项目概况有没有xm节点,没有调整项目下的工程为下属更名(201807修改规则)
                List<string> canChange = gcElements.Where(x =>
                        x.Element("GCBH").Value.Contains(x.Element("GCQBH").Value) && x.Element("GCNL").Value.Equals("1")
                )
                .Select(x => x.Element("GCBH").Value).ToList();

                
                // canChange holds the GCBH values that contain their own GCQBH and have GCNL "1".
                // With no XM element and at least one such value, the action renames those nodes
                // to the project name and appends the GCBH tail to 备注.
                if (source.Element("XM") == null && canChange.Count > 0)
                {

                    string topxmname = doc.名称;

                    action = (node, AFxgc) =>
                    {
                        nodeMap.Add(node.Element("GCBH").Value, AFxgc.MySource);
                        // The tail starts at the project number. Example: number "P01" and GCBH
                        // "X/P01/1" give "P01/1", which is not appended again if 备注 already
                        // contains it.
                        var bh = node.Element("GCBH").Value.Substring(node.Element("GCBH").Value.IndexOf(doc.编号));

                        if (canChange.Contains(node.Element("GCBH").Value))
                        {
                            AFxgc.MySource.名称 = topxmname;
                        }
                        if (!AFxgc.GcItem.备注.Contains(bh)) AFxgc.GcItem.备注 += bh;
                    };
                }
                else
                {
                    // Without renaming, the action only registers the node in nodeMap.
                    action = (node, catalog) => { nodeMap.Add(node.Element("GCBH").Value, catalog.MySource); };
                }

                gcElements.ForEach(x =>
                {
                    //201807-强制把量统一取小数点后4位
                    if (x.Element("GCTZ") != null)
                    { 
                        x.Element("GCTZ").SetValue(Wuzhi_Plus.获取量(x.Element("GCTZ").Value));
                    }

                    // one is the gcItem grandchild whose GCBH equals this element's GCQBH. keys is
                    // a snapshot taken before this element adds anything.
                    var one = gcnodes.FirstOrDefault(y => y.Element("GCBH").Value == x.Element("GCQBH").Value);
                    var keys = nodeMap.Keys.ToList();

                    if (one == null)
                    {
                        // With no matching parent, a GCQBH equal to the project number finds the
                        // parent by the second-to-last GCBH segment. Example: "P/1/01" looks up
                        // "1". Fewer than two segments, or no match, skip the element.
                        if(x.Element("GCQBH").Value == doc.编号)
                        {
                            //国家标准的数据结构没有让gcqbh与bh匹配,形成类似于 项目名/1/01 这样匹配的组合
                            var imbh = x.Element("GCBH").Value.Split('/');
                            if (imbh.Length < 2) return;
                            var p = parentGcItem.Parent.FindByname(imbh[imbh.Length - 2], parentGcItem);
                            if (p == null) return;
                            var catalog = doc.CreateDwgc(parentGcItem.Parent, p);
                            action(x, catalog);
                            return;
                        }
                        else
                        {
                            //需要解决这种开头的非法类型
                            //桥墩/地区/第1册/A/0101 
                            var imbh = x.Element("GCBH").Value.Split('/');
                            // Looks for the root gc name among all segments except the last two.
                            // Example: "桥墩/地区/第1册/A/0101" with root "地区" stops at index 1, below
                            // 3, and looks up "A". If the name is not found, the element throws.
                            var idx = 0;
                            while (idx < imbh.Length - 2 && imbh[idx] != doc.GcItem.名称) idx++;
                            if(idx < imbh.Length - 2)
                            {
                                var p = parentGcItem.Parent.FindByname(imbh[imbh.Length - 2], parentGcItem);
                                if (p == null) return;
                                var catalog = doc.CreateDwgc(parentGcItem.Parent, p);
                                action(x, catalog);
                                return;
                            }
                            
                        }
                        throw new Exception("null");
                    }
                    // GCNL "1" elements become 分项 works. With 5 segments the parent key is the
                    // parent's GCBH. With 4 segments its last segment is dropped: parent "a/b/c"
                    // gives "a/b". QTXS is read only in these two cases.
                    if (one.Element("GCNL").Value == "1")
                    {
                        //工程

                        var parentMatchName = one.Element("GCBH").Value;//节点1的node.name取到的值是 第1册//A
                        var imbh = x.Element("GCBH").Value.Split('/');
                        XElement qtxs = null;
                        if (imbh.Length == 5)
                        {
                            qtxs = one.Element("QTXS");

                        }
                        else if (imbh.Length == 4)
                        {
                            parentMatchName = parentMatchName.Substring(0, parentMatchName.LastIndexOf('/'));
                            qtxs = one.Element("QTXS");
                        }
                        // The parent 分项 is created once per key and registered, so later siblings
                        // reuse it.
                        if (!keys.Contains(parentMatchName))
                        {
                            var tempGc = doc.CreateFxgc(parentGcItem, one);
                            nodeMap.Add(parentMatchName, tempGc.MySource);
                        }



                        var catalog = doc.CreateFxgc(nodeMap[parentMatchName].GcItem, x);
                        action(x, catalog);
                        //有其他项说明这上面需要工程量清单项目,也就是分部工程
                        if (qtxs != null)
                        {
                            // Passes QTXS's QTXM child and the parent's QTXMF.
                            AppendQtxm(catalog.MySource, qtxs.Element("QTXM"), one.Element("QTXMF"));
                        }

                    }
                    else
                    {
                        // Otherwise the element becomes a unit work, under a parent unit work that
                        // is created and registered once per parent GCBH.
                        if (!keys.Contains(one.Element("GCBH").Value))
                        {
                            var tempGc = doc.CreateDwgc(parentGcItem, one);
                            nodeMap.Add(one.Element("GCBH").Value, tempGc.MySource);
                        }

                        var catalog = doc.CreateDwgc(nodeMap[one.Element("GCBH").Value].GcItem, x);
                        action(x, catalog);
                    }
                });

            }
            else
            {
                // Scheme used when the first GCBH does not contain the project number. It makes
                // three passes, over the gcItem grandchildren, the unit works and then the
                // remaining GCNL "1" elements.
                var gcnodes = gcElements.Elements("gcItem");

                gcnodes.ForEach(x =>
                {
                    var one = gcElements.FirstOrDefault(y => y.Element("GCBH").Value == x.Element("GCQBH").Value);
                    if (one == null) return;
                    if (one.Element("GCNL").Value == "1")
                    {
                        //工程
                        if (one.Element("SZXL") != null && one.Element("SZXL").Value == "9")
                        {
                            //变压器维修项目可能是991不符合长度要求,前面补0
                            x.Element("GCBH").Value = string.Format("{0}/0{0}", doc.编号);
                            //这个概念主要是兼容新id
                        }

                        var catalog = doc.CreateFxgc(doc.GcItem.FirstGcItem, x);
                        nodeMap.Add(x.Element("GCBH").Value, catalog.MySource);
                    }

                    //取消了1级gc的处理,对1级gc的适应在这里必须加
                    //修复某个项目gcqbh为本身的问题
                    if (x.Element("GCBH").Value == x.Element("GCQBH").Value) 
                    {
                        //这里有可能也是诸如变压器小修项目的独立引进
                        if (one.Element("SZXL") != null && one.Element("SZXL").Value != "9")
                        {
                            // An element whose GCQBH equals its own GCBH also gives its parent a
                            // 分项 work, but only when the parent's SZXL exists and is not "9".
                            var catalog = doc.CreateFxgc(doc.GcItem.FirstGcItem, one);
                            nodeMap.Add(one.Element("GCBH").Value, catalog.MySource);
                        }
                    }
                });

                // Second pass: GCNL other than "1", still unmapped, and directly under the project
                // number, each becomes a unit work under the first gc item.
                gcElements.ForEach(x =>
                {
                    //不独立成目录的工程
                    if (x.Element("GCNL").Value == "1") return;
                    if (!nodeMap.ContainsKey(x.Element("GCQBH").Value) && doc.编号.Equals(x.Element("GCQBH").Value))
                    {
                        var catalog = doc.CreateDwgc(doc.GcItem.FirstGcItem, x);
                        nodeMap.Add(x.Element("GCBH").Value, catalog.MySource);
                    }
                });
                //可能存在以下情况
                //\\0 \\0107 \\A \\0101
                //\\0 \\0107 \\01  会找不到_nodeMap.ContainsKey(x.Element("GCQBH").Value)
                //遍历加不进去 所以根据这种情况再次加载一次
                gcElements.ForEach(x =>
                {
                    // Third pass: GCNL "1" elements whose parent is unmapped but exists with GCNL
                    // other than "1" become unit works under the mapped parent, or under the first
                    // gc item.
                    if (x.Element("GCNL").Value != "1") return;
                    if (!nodeMap.ContainsKey(x.Element("GCQBH").Value))
                    {
                        //需要在个xml2024.特别是新标要获取新的目录
                        var one = gcElements.FirstOrDefault(y => y.Element("GCBH").Value == x.Element("GCQBH").Value);
                        if (nodeMap.ContainsKey(x.Element("GCQBH").Value)) return;
                        if (one == null) return;
                        if (one.Element("GCNL").Value == "1") return;
                        var catalog = doc.CreateDwgc(
                            nodeMap.ContainsKey(one.Element("GCBH").Value) ? nodeMap[one.Element("GCBH").Value].GcItem : doc.GcItem.FirstGcItem
                            , x
                        );
                        nodeMap.Add(x.Element("GCBH").Value, catalog.MySource);
                    }
                });
            }

            var fj = element.Element("FJ");

            // 20180830 这里的类型字段错了，应该是老标格式
            if (doc.编号.StartsWith("NT"))
            {
                // Numbers starting with "NT" take their files from WorkBook/DXWJ/WJXX. All others
                // use the root FJ/FJXX/FJ, so the root FJ element is required only then.
                Appendhls(source.Element("DXWJ").Elements("WJXX"), doc.GcItem.FirstGcItem.HLs);
            }
            else
            {
                Appendhls(fj.Element("FJXX").Elements("FJ"), doc.GcItem.FirstGcItem.HLs);
            }

            if (doc.GcItem.Count == 1)
            {
                // A single gc item is collapsed into the gc list.
                doc.GcItem.FirstGcItem.Changeto(doc.GcItem);
            }


            var gcList = doc.GcItem.FirstGcItem.Children;
            for (var i = 0; i < gcList.Count; i++)
            {

                // Only index 0 is ever collapsed, and only when its 备注 is not a nodeMap key.
                if (!nodeMap.ContainsKey(gcList[i].备注) && i == 0)
                {
                    gcList[i].Changeto(doc.GcItem);
                }
            }
            return doc;
        }

        public Document GenerateDocument(XElement element)
        {
            // GCTZ must exist under HEAD/INFO. Only the "^^TYPE:SLAVE" marker selects the
            // national-standard path.
            if (element.Element("HEAD").Element("INFO").Element("GCTZ").Value.Contains("^^TYPE:SLAVE"))
            {
                return NationalStandard2Document(element);
            }
            else
            {
                // A fresh converter is used, so none of this instance's nodeMap or fields take
                // part.
                var one = new QDBusiness.文件类型转换.FjDz2017Tranf();
                var doc = one.GenerateDocument(element);
                //因为之前文件夹的原因所以加了xmlb节点会导致ntsd取值为 非A,修改为A也可以
                return doc;
            }
        }
        /// <summary>
        /// 将符合条件的xm节点添加到单位工程项目列表中
        /// 1.第一层继续向下遍历
        /// 2.如果节点可以取出项目内码需要再对这个节点的其他的节点进行遍历,并且内码必须要等不然认为这个节点不是xm节点排除在外
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="xmList"></param>
        private void AppendXms(IEnumerable<XElement> elements, XmList xmList)
        {
            // XMNL is read without a null check, so every element must have one. Only "1" is kept.
            var nodes = elements.Where(y => y.Element("XMNL").Value.Equals("1"));

            nodes.ForEach(x =>
            {
                var codes = x.Element("XMBH").Value.Split('/');

                var elementList = xmList;
                // Codes come from XMBH and keep their letter case. The first three segments are
                // skipped. Example: "A/B/C/D" creates or walks D, then creates leaf "D" inside D's
                // child list.
                for (int i = 0, count = codes.Length; i < count; i++)
                {
                    if (i < 3) continue;
                    var one = elementList.Where(y => codes[i] == y.ID).FirstOrDefault();
                    if (one == null)
                    {
                        one = new XmItem() { ID = codes[i], 名称 = "项目" + codes[i], 父级ID = elementList.父级ID };
                        elementList.Add(one);
                    }
                    if (one.Children == null)
                    {
                        one.ChangeToEditList();
                    }
                    elementList = one.Children;
                }

                var curXmItem = elementList.Where(y => codes[codes.Length - 1].Equals(y.ID)).FirstOrDefault();

                if (curXmItem == null)
                {
                    //如果在insert目录出现这个节点肯定不会存在,所以需要新建
                    curXmItem = new XmItem() { ID = codes[codes.Length - 1] };
                    elementList.Add(curXmItem);
                }
                curXmItem.名称 = x.Element("XMMC").Value;
                curXmItem.父级ID = elementList.父级ID;

                // The fallback here is an HTJE element, not a JE or HTJE attribute. Mapped XMBH
                // values still give the value times 10000, rounded to 2 places.
                curXmItem.合同金额 = x.Descendants().Sum(u =>
                {
                    var currentNode = u.Element("HTJE");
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
                        // Example: a mapped value of 2.596 gives 25960 / 12980 = 2.00.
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
                        // GCF is read as an amount, so "12.5" is taken as it is and a missing GCF
                        // counts as 0. For example, 2 and GCF 5000 give 20000 - 5000 = 15000.
                        var ale = Math.Round(id2qdhsfje[u.Element("XMBH").Value] * 10000 - (u.Element("GCF") == null ? 0 : 数学类.获取正确金额(u.Element("GCF").Value)), 2);
                        return ale;
                    }
                    return currentNode == null ? 0 : 数学类.获取正确金额(currentNode.Value);
                });
                // 预计值 sums GCTZZ elements only.
                curXmItem.预计值 = x.Descendants().Sum(u =>
                {
                    var currentNode = u.Element("GCTZZ");
                    return currentNode == null ? 0 : 数学类.获取正确金额(currentNode.Value);
                });
                // LCRQ must exist on every element handled here.
                curXmItem.计价编制时间 = x.Element("LCRQ").Value;
            });
        }

        private void Appendhls(IEnumerable<XElement> elements, HLList hlList)
        {
            // Keeps entries with WJNL "1" and a WJBH not starting with "NT", or WJNL "2" and a
            // WJBH starting with "NT".
            var nodes = elements.Where(x => ("1".Equals(x.Element("WJNL").Value) && !x.Element("WJBH").Value.StartsWith("NT")) || ("2".Equals(x.Element("WJNL").Value) && x.Element("WJBH").Value.StartsWith("NT"))).ToList();
            nodes.ForEach(x =>
            {
                // WJBH containing "NT11" anywhere attaches files per 单项工程. Each uses its first
                // FjWjX that has children, or a new XmItem when none has.
                if (x.Element("WJBH").Value.Contains("NT11"))
                {
                    var dxgcList = _doc.GcItem.Where(y => y.GcType == GcType.单项工程).ToList();
                    //单项
                    dxgcList.ForEach(d =>
                    {
                        var second = d.FjWjX.FirstOrDefault(y => y.xmList.Children.Count > 0);
                        if (second != null)
                        {
                            //第一个编制说明和工程预算之类的文件必须是主文件
                            hlList.AppendByXmListId(second.ID, second.xmList, this.bzReader, this.ver);
                            // qt: NTSD "计算程序（标准法）" with WJLX "A" gives QDLB, the same NTSD with
                            // another WJLX gives SGFJ, and any other NTSD gives QDLB.
                            var qt = x.Element("NTSD").Value == "计算程序（标准法）" ? ("A" == x.Element("WJLX").Value ? QDEnum.QT.QDLB : QDEnum.QT.SGFJ) : QDEnum.QT.QDLB;
                            bool getNTSD = checkNTSDByExcel(x.Element("WJBH").Value);
                            // The second append, with qt and isBycx, happens only when
                            // checkNTSDByExcel accepts this WJBH.
                            if (getNTSD == true)
                            {
                                hlList.AppendByXmListId(second.ID, second.xmList, null, 0, qt, isBycx: getNTSD, this.ver);
                            }


                        }
                        else
                        {
                            var newXm = d.CreateXmItem();
                            hlList.AppendByXmListId(newXm.ID, newXm.xmList, this.bzReader, this.ver);
                            var qt = x.Element("NTSD").Value == "计算程序（标准法）" ? ("A" == x.Element("WJLX").Value ? QDEnum.QT.QDLB : QDEnum.QT.SGFJ) : QDEnum.QT.QDLB;
                            bool getNTSD = checkNTSDByExcel(x.Element("WJBH").Value);
                            if (getNTSD == true)
                            {
                                hlList.AppendByXmListId(newXm.ID, newXm.xmList, null, 0, qt, isBycx: getNTSD, this.ver);
                            }
                        }
                    });

                }
                else
                {
                    //要判断是计算程序还是工程情况汇总表虽说项目概况二清流程也是计算程序但是不属于先项目在单项所以得判断类型
                    //计算程序(NTSD) 包括  A:文档（含条目费用计算程序）--》全部文件都可以使用,  B 工程总表  c 具体工程
                    //先判断文件是不是属于标底模式
                    var qt = x.Element("NTSD").Value == "计算程序（标准法）" ? ("A" == x.Element("WJLX").Value ? QDEnum.QT.QDLB : QDEnum.QT.SGFJ) : QDEnum.QT.QDLB;
                    // The action walks the visible children of each gc item. With a non-empty list
                    // the same list is appended once per visible child. Without one, each child
                    // gets its own new XmItem, so a work with files but no items still gets a
                    // project item.
                    Action<Dxgc> action = dxgc =>
                    {
                        var third = dxgc.FjWjX.FirstOrDefault(y => y.xmList.Children.Count > 0);
                        //和step1这里的区别在于消防报警工程较为变态，只有文件，所以文件无论有没有工程一定将下面新建出一个工程项目，避免文件类型转换不成功
                        dxgc.Children.ForEach(dwgc =>
                        {
                            if (dwgc.Hidden) return;

                            if (third != null)
                            {
                                //第一个编制说明和工程预算之类的文件必须是主文件
                                hlList.AppendByXmListId(third.ID, third.xmList, this.bzReader, this.ver);
                                bool getNTSD = checkNTSDByExcel(x.Element("WJBH").Value);
                                if (getNTSD == true)
                                {
                                    hlList.AppendByXmListId(third.ID, third.xmList, null, 0, qt, isBycx: getNTSD, this.ver);
                                }
                            }
                            else
                            {
                                var newXm = dwgc.CreateXmItem();
                                hlList.AppendByXmListId(newXm.ID, newXm.xmList, this.bzReader, this.ver);
                                bool getNTSD = checkNTSDByExcel(x.Element("WJBH").Value);
                                if (getNTSD == true)
                                {
                                    hlList.AppendByXmListId(newXm.ID, newXm.xmList, null, 0, qt, isBycx: getNTSD, this.ver);
                                }
                            }
                        });
                    };

                    _doc.GcItem.ForEach(action);
                }
            });
        }


        private void AppendFyTable(IEnumerable<XElement> elements, FyTable fyTable)
        {
            //尽量从已经设置的qt中获取
            int qtDefaultIndex = elements.Max(y => int.Parse(y.Element("QT").Value));
            string xfName = "费用项";

            //需要设置qt的顺序,先qdlb,sl,后xf
            //按顺序处理 目前设计支持1，2，3级无限集
            var feiyongMap = new Dictionary<string, string>();
            // SFLB "1" and "2" are trimmed before comparison. Each such row creates a fee item
            // from its registered type and renames that type.
            elements.Where(u => u.Element("SFLB").Value.Trim() == "1" || u.Element("SFLB").Value.Trim() == "2").ForEach(y =>
            {

                var actionFy = RaldaZa.QD2013.qdTools.SourceTran.idType2Fy.FirstOrDefault(u => u.ID == y.Element("SFGZBM").Value).MySource;
                var newfy = fyTable.CreateFyItem(actionFy);
                newfy.名称 = y.Element("SFGZMC").Value;
                newfy.数量 = 数学类.获取正确金额(y.Element("SFGZXS").Value);
                // feiyongMap keeps SFGZBM in insertion order and maps it to the new fee ID. A
                // repeated SFGZBM throws.
                feiyongMap.Add(y.Element("SFGZBM").Value, newfy.ID);
                actionFy.名称 = newfy.名称;
            });
            // jobIndex is 1-based and points at the next feiyongMap entry to rename.
            int jobIndex = 1;//处理工作内容

            int feiyongXhIndex = 1;
            // Only an SFLB of exactly "3", untrimmed, creates work rows.
            elements.Where(u => u.Element("SFLB").Value == "3").ForEach(y =>
            {
                var newfy = fyTable.CreateFyItem();
                newfy.名称 = y.Element("SFGZMC").Value;
                newfy.备注.Set("QT", y.Element("SFGZFY").Value);

                var gznr = y.Element("SFGZGS").Value;

                bool isDefine = RaldaZa.QD2013.qdTools.SourceTran.idType2Fy.Any(u => u.ID == y.Element("SFGZFY").Value);
                var action = isDefine ? RaldaZa.QD2013.qdTools.SourceTran.idType2Fy.FirstOrDefault(u => u.ID == y.Element("SFGZFY").Value).MySource : null;
                // An unregistered SFGZFY gets a new fee item with ID SFGZFY plus the base.
                // Example: max QT 5 and SFGZFY "2" give "7". The XML value is rewritten to "7", so
                // newqt below reads the new ID.
                if (!isDefine)
                {
                    action = fyTable.CreateFyItem();
                    var idx = int.Parse(y.Element("SFGZFY").Value);
                    action.ID = (idx + qtDefaultIndex).ToString();
                    RaldaZa.QD2013.qdTools.SourceTran.idType2Fy.Add(new IdentityAction<FyItem>(
                        action.ID,
                        action
                    )
                    {
                        Action = () => action.名称 = (xfName == null ? y.Element("SFGZMC").Value : xfName) + feiyongXhIndex++.ToString()
                    });
                    y.Element("SFGZFY").Value = action.ID;
                }

                var sfXmbh = y.Element("SFXMBH").Value.Trim();
                if (sfXmbh != "")
                {
                    // A non-empty SFXMBH links the fee table's list whose XmItem ID equals it. No
                    // match links null.
                    var qdXmItem = fyTable.FyItem.XmLists.XmListList.FirstOrDefault(u => u.xmList.XmItem.ID == sfXmbh);
                    action.XmLists.XmListList.Add(qdXmItem);
                }

                string newqt = y.Element("SFGZFY").Value;
                string newFyName = y.Element("SFGZMC").Value;
                // Adds a fee row named after SFGZMC under the list for newqt, then one list per
                // 作业内容 tag with the tag's text as the row name.
                Action<XmItem> caiji = u =>
                {
                    var fyId = fyTable.GetNewId();
                    var qdxm = u.GetAppendXmListByqt(newqt);
                    var newXmItem = qdxm.GetOrAddFyList(fyTable).Add(new FyItem() { 名称 = newFyName, Id = fyId });
                    int i = 0;

                    // Each {作业内容N}…{/作业内容N} match adds a list at index qtDefaultIndex+N. '.' stops
                    // at line breaks and matches as little as possible, so two tags on one line form two
                    // matches. For example, "{作业内容1}a{/作业内容1}{作业内容2}b{/作业内容2}" gives N=1
                    // with the text "a" and N=2 with the text "b".
                    var matches = System.Text.RegularExpressions.Regex.Matches(gznr, @"{作业内容(\d+)}(.*?){/作业内容(\d+)}");
                    foreach (System.Text.RegularExpressions.Match item in matches)
                    {
                        var qdXmItem2 = qdxm.GetOrAddXmList(fyTable, qtDefaultIndex + int.Parse(item.Groups[1].Value));
                        var newYmItem2 = qdXmItem2.GetOrAddFyList(fyTable).Add(new FyItem() { Id = fyTable.GetNewId() });
                        newYmItem2.名称 = item.Groups[2].Value;
                        i = int.Parse(item.Groups[1].Value);
                    }
                };

                // Rows without SFGZWZ run caiji for each linked list and raise the ID base for
                // later rows. They rename the leaf fee list of the next feiyongMap entry to this
                // row's name, and then stop.
                if (y.Element("SFGZWZ") == null)
                {
                    action.XmLists.XmListList.ForEach(u => { caiji(u.xmList.XmItem); });
                    qtDefaultIndex++;
                    yqDealCount++;
                    if (jobIndex <= feiyongMap.Count)
                    {
                        var t = feiyongMap.ElementAt(jobIndex - 1);
                        bool isObjDefined = RaldaZa.QD2013.qdTools.SourceTran.idType2Fy.Any(u => u.ID == t.Value);
                        if (isObjDefined)
                        {
                            var yr = RaldaZa.QD2013.qdTools.SourceTran.idType2Fy.FirstOrDefault(u => u.ID == t.Value).MySource;
                            // The leaf whose fee name equals the registered type's current name is
                            // the one renamed. An empty name keeps the old type name.
                            var leafNode = yr.XmLists.XmListList.Select(u => u.xmList).Leaves().FirstOrDefault(u => u.FyList.FyItem.名称 == yr.名称);
                            if (leafNode != null)
                            {
                                leafNode.GetFyList(fyTable).名称 = newfy.名称;
                                //对文件调整在没有值存在的时候保留默认文本
                                if (newfy.名称 != "") yr.名称 = newfy.名称;
                            }
                        }
                        jobIndex++;
                    }

                    return;
                }
                // Rows with SFGZWZ look up their document and Fxgc under that value.
                Document newdoc = RaldaZa.QD2013.qdTools.SourceTran.idType2Fxgc[y.Element("SFGZWZ").Value].MySource;//根据单位wzid得到文档
                Fxgc newfx = RaldaZa.QD2013.qdTools.SourceTran.id2Fxgc[y.Element("SFGZWZ").Value].MySource;


                newfx.GcItem.备注 = newfx.GcItem.备注.Replace("项目号_", "");
                //包括了taskid  不能直接主观赋值
                var json = string.Format(@"{{""dwgc"":""{0}"",""wz"":""{1}""}}", newfx.dwId, newfx.ID);
                // Key of the mapped item. Example: TaskPath "t1.xml" with newqt "7" gives taskid
                // "t1" and key "7", plus the dwgc/wz JSON text.
                var key = Newtonsoft.Json.JsonConvert.SerializeObject(new
                {
                    taskid = System.IO.Path.GetFileNameWithoutExtension(newdoc.TaskPath),
                    key = newqt,
                    qdIds = json
                });
                // When the key is mapped, caiji runs once per linked list, each time on the same
                // mapped item.
                if (newfx.qdid2XmItem.ContainsKey(key))
                {

                    action.XmLists.XmListList.ForEach(u =>
                    {
                        caiji(newfx.qdid2XmItem[key].MySource);
                    });
                }

                //把计时清单的专家费进行处理
                if (y.Element("SFIDa") != null && y.Element("SFIDa").Value == y.Element("SFGZBM").Value)
                {
                    // When SFIDa equals SFGZBM, newfy is taken out of its parent, and the rows
                    // whose QT note equals key are added to newfy.Parent.
                    newfy.Parent.Remove(newfy);
                    fyTable.FyItems.ForEach(u => u.FyItems.ForEach(t =>
                    {
                        if (t.备注.ContainsKey("QT") && t.备注["QT"] == key)
                        {
                            newfy.备注.Set("t1", null);
                            newfy.备注.Set("t2", null);
                            newfy.Parent.Add(t);
                        }
                    }));
                }


            });
            // Only the first node whose linked lists, other than ID "a", hold no fees is removed.
            var clearNode = fyTable.FirstOrDefault(u => u.XmLists.XmListList.Where(t => t.xmList.XmItem.ID != "a" && t.xmList.FyList.Count > 0).Count() == 0);
            if (clearNode != null)
            {
                clearNode.Parent.Remove(clearNode);
            }
            var infoMaps = RaldaZa.QD2013.qdTools.SourceTran.GetDepIdInfoByXmInfo(fyTable.Doc.XmItem.ID);

            XmItem cond = fyTable.Doc.XmItem;
            // When both the department key and value exist, the specialty comes from the Fxgc
            // mapped by that value, not from the document's item.
            if (infoMaps.Key != null && infoMaps.Value != null)
            {
                cond = RaldaZa.QD2013.qdTools.SourceTran.id2Fxgc[infoMaps.Value].MySource.XmItem;
            }
            fyTable.Doc.Fxgc.GcItem.BZDM = 会判类.获取工程专业(cond);
            //获取当前工程专业代码并设置
            fyTable.Doc.Fxgc.GcItem.BZDM = 会判类.获取工程专业(cond);
            
            // For 市政 with a "tpl" template, rows linked to no list other than "a" rename the next
            // feiyongMap entry while entries remain. All other rows are moved with 对调到下个位置 at
            // their 1-based position.
            if (fyTable.Doc.Fxgc.GcItem.BZDM == 会判类.工程专业.市政.ToString() && 文件类型2.InstanceOf.定额模式转汇总表.DynamicBLTypeJson.HasValue("tpl"))
            {
                //这些文件可能会影响到计价数据的生成所以先用这种方式过渡
                //201711 市政安装 过渡模式
                //201712 修复 ((jobIndex- 1) < feiyongMap.Count) 下标越界问题
                int index = 1;
                fyTable.FyItems.ForEach(u =>
                {
                    if (((jobIndex - 1) < feiyongMap.Count) && u.XmLists.XmListList.Where(t => t.xmList.XmItem.ID != "a").Count() == 0)
                    {
                        var fixedName = u.名称;
                        if (u.Id == "1")
                        {
                            // Row Id "1" is named "劳保基金" when the entry's key is "J3", and "修缮基金"
                            // otherwise.
                            if (feiyongMap.ElementAt(jobIndex - 1).Key == "J3") fixedName = "劳保基金";
                            else fixedName = "修缮基金";
                        }
                        var t = feiyongMap.ElementAt(jobIndex - 1);
                        bool isObjDefined = RaldaZa.QD2013.qdTools.SourceTran.idType2Fy.Any(y => y.ID == t.Value);
                        if (isObjDefined)
                        {
                            var yr = RaldaZa.QD2013.qdTools.SourceTran.idType2Fy.FirstOrDefault(y => y.ID == t.Value).MySource;
                            var leafNode = yr.XmLists.XmListList.Select(x => x.xmList).Leaves().FirstOrDefault(x => x.FyList.FyItem.名称 == yr.名称);
                            if (leafNode != null)
                            {
                                leafNode.GetFyList(fyTable).名称 = fixedName;
                                if (fixedName != "") yr.名称 = fixedName;
                            }
                        }
                        jobIndex++;
                    }
                    else
                    {
                        u.对调到下个位置(index);
                    }
                    index++;
                });
            }
            // The result drives an optional re-sort of one list inside the gc item's JSON source.
            var orderString = QDBusiness.文件类型转换.FjDz2017Tranf.orderString(Ver, fyTable.Doc.XmItem.备注.ToString());
            if (!string.IsNullOrEmpty(orderString))
            {

                //对节点重新排序
                var regex = new System.Text.RegularExpressions.Regex(@"qdkey\|(\S+)\|(\S+)", System.Text.RegularExpressions.RegexOptions.Singleline);
                var match = regex.Match(orderString);

                var ids = match.Value.Split('|');
                var type = match.Groups[1].Value;
                // Example: matched text "qdkey|a|b|c" splits into four parts, and skipping two and
                // dropping the last leaves ["b"]. With no match the text is empty, ids ends up
                // empty and nothing is sorted.
                ids = ids.Skip(2).Take(ids.Length - 3).ToArray();
                RaldaZa.Json.JsonNode qdkey = fyTable.Doc.Fxgc.GcItem.MySource.MySource;
                Array.ForEach(ids, x =>
                {
                    // At the last id the current node's list named by type is sorted by 荣创判类异版
                    // score, highest first, before the walk moves down to that id.
                    if (x == ids[ids.Length - 1] && qdkey.HasList(type))
                    {
                        var list = qdkey[type];
                        list.Sort(delegate(RaldaZa.Json.JsonNode u, RaldaZa.Json.JsonNode t)
                        {

                            if (ids.Length == 0) return 0;

                            return -(会判类.荣创判类异版(u["xmid"], ids) - 会判类.荣创判类异版(t["xmid"], ids));
                        });
                    }

                    // Moves down one level per id, so the sorted list sits on the node reached
                    // just before the last id.
                    qdkey = qdkey[x];

                });


            }

        }
        #endregion
    }
}
