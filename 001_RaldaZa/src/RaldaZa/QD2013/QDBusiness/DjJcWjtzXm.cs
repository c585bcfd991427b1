/*
 * Applies base-data adjustments to catalog rows, driven by an XML data file with three sections.
 * ModelTzData entries name a Bh, a condition Bh, a replacement Bh and a project-code limit; FyData
 * holds fee-summary rows; FyConfig holds sequence settings. LoadDataFile fills the shared
 * _djJcWjtzCfg, and DoExecWjtz calls it first. It then passes each ModelTzData entry, in file
 * order, to ModelDataProvider.UpdateDjCatalogResInCxResTable for the scope in CurElement. Each
 * scope runs as a loader step plus two steps in a WorkflowExecutor, and the last step records an
 * undo memento and calls TestJgDb.UpdateHzBh. The private helpers renumber fee-summary rows and
 * set or clear IsJcF on rows of a catalog's CalcTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDBusiness
{
    //定额基础微调
    public class DjJcWjtzXm : WjtzXm
    {
        #region 属性=================================================================================
        /// <summary>
        /// Replaced with a new instance by each LoadDataFile call, so entries from earlier loads
        /// never accumulate.
        /// </summary>
        private DjJcWjtzCfg _djJcWjtzCfg;

        private ZjHzBhItems _zjHzBhItems;

        public ZjHzBhItems ZjHzBhItems
        {
            get { return _zjHzBhItems; }
            set { _zjHzBhItems = value; }
        }

        public DjJcWjtzCfg DjJcWjtzCfg
        {
            get { return _djJcWjtzCfg; }
            set { _djJcWjtzCfg = value; }
        }
        #endregion

        public DjJcWjtzXm()
            : base()
        { }

        /// <summary>
        /// The root must contain data/ModelTzData, data/FyData and data/FyConfig; a missing
        /// section, or a missing required child element of an entry, throws NullReferenceException.
        /// Non-element children are skipped.
        /// </summary>
        public override void LoadDataFile()
        {
            _djJcWjtzCfg = new DjJcWjtzCfg();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(this.DataFileName);

            XmlNode modelTzDataNode = doc.SelectSingleNode("data/ModelTzData");
            XmlNodeList nodeList = modelTzDataNode.ChildNodes;

            foreach (XmlNode node in nodeList)
            {
                if (node.NodeType != XmlNodeType.Element)
                    continue;
                Wjtz_JcTzItem item = new Wjtz_JcTzItem();
                item.Bz = node.SelectSingleNode("Bz").InnerText;
                item.Bh = node.SelectSingleNode("Bh").InnerText;
                item.ConditionBh = node.SelectSingleNode("ConditionBh").InnerText;
                item.ReplaceBh = node.SelectSingleNode("ReplaceBh").InnerText;
                item.LimitXmCode = node.SelectSingleNode("LimitXmCode").InnerText;

                _djJcWjtzCfg.JcTzItems.Items.Add(item);
            }

            XmlNode fyDataNode = doc.SelectSingleNode("data/FyData");
            nodeList = fyDataNode.ChildNodes;

            foreach (XmlNode node in nodeList)
            {
                if (node.NodeType != XmlNodeType.Element)
                    continue;
                Wjtz_FyItem item = new Wjtz_FyItem();
                item.TopId = node.SelectSingleNode("TopId").InnerText.ToInt();
                item.ParentId = node.SelectSingleNode("ParentId").InnerText.ToInt();
                item.Id = node.SelectSingleNode("Id").InnerText.ToInt();
                item.Bh = node.SelectSingleNode("Bh").InnerText;

                item.NewTopBh = node.SelectSingleNode("NewTopBh").InnerText;
                item.NewParentBh = node.SelectSingleNode("NewParentBh").InnerText;

                item.Bj = node.SelectSingleNode("Bj").InnerText;
                item.Opr = node.SelectSingleNode("Opr").InnerText;
                item.Bl = node.SelectSingleNode("Bl").InnerText;

                item.ParentId = node.SelectSingleNode("ParentId").InnerText.ToInt();
                item.Missing = node.SelectSingleNode("Missing").InnerText.ToInt();
                item.Multi = node.SelectSingleNode("Multi").InnerText.ToDouble();
                item.Mc = node.SelectSingleNode("Mc").InnerText;
                item.Dw = node.SelectSingleNode("Dw").InnerText;
                item.Sl = node.SelectSingleNode("Sl").InnerText;
                item.Hl = node.SelectSingleNode("Hl").InnerText;
                item.Jz = node.SelectSingleNode("Jz").InnerText;
                item.IsJc = node.SelectSingleNode("IsJc").InnerText;
                item.JcType = node.SelectSingleNode("JcType").InnerText.ToInt();
                item.GczjBh = node.SelectSingleNode("GczjBh").InnerText;
                item.SfGljr = node.SelectSingleNode("SfGljr").InnerText;
                item.Sx = node.SelectSingleNode("Sx").InnerText.ToInt();

                // The four Top fields are optional and become empty strings when absent, unlike
                // the fields read above.
                item.JhxmCxFyTop = new Wjtz_JhFyTopItem()
                {
                    TopJhxmCode = node.SelectSingleNode("TopJhxmCode") == null ? "" : node.SelectSingleNode("TopJhxmCode").InnerText,
                    TopJhxmName = node.SelectSingleNode("TopJhxmName") == null ? "" : node.SelectSingleNode("TopJhxmName").InnerText,
                    TopSeqNo = node.SelectSingleNode("TopSeqNo") == null ? "" : node.SelectSingleNode("TopSeqNo").InnerText,
                    TopBlj = node.SelectSingleNode("TopBlj") == null ? "" : node.SelectSingleNode("TopBlj").InnerText
                };

                _djJcWjtzCfg.FyItems.Items.Add(item);
            }

            XmlNode fyConfigNode = doc.SelectSingleNode("data/FyConfig");
            // FyFeeSeqItems and FyLjSeqItems default to empty strings when missing, but the
            // FyConfig node itself must exist.
            _djJcWjtzCfg.FyConfig = new FyConfig()
            {
                FyFeeSeqItems = fyConfigNode.SelectSingleNode("FyFeeSeqItems") == null ? "" : fyConfigNode.SelectSingleNode("FyFeeSeqItems").InnerText,
                FyLjSeqItems = fyConfigNode.SelectSingleNode("FyLjSeqItems") == null ? "" : fyConfigNode.SelectSingleNode("FyLjSeqItems").InnerText
            };
        }

        #region 网络版
        /// <summary>
        /// Renumbers a fee list under newTopBh: each row without a ParentId gets newTopBh itself,
        /// and children get dotted numbers from their parent's BH. Finally, every row gets a
        /// consecutive SeqNo in Bh order and a new ItemNo.
        /// </summary>
        private void UpdateChildFyItemBh(FyList fyItems, string newTopBh)
        {
            var fyItemDic = new Dictionary<int, FyItem>();

            // Id must be unique across the list, because Dictionary.Add throws ArgumentException
            // on a duplicate key.
            fyItems.Data.ForEach(x => fyItemDic.Add(x.Id, x));

            // 更新顶级节点Bh编号
            var topBhFyItems = fyItems.Data.FindAll(x => x.ParentId == null);
            if (topBhFyItems != null && topBhFyItems.Count > 0)
                topBhFyItems.ForEach(x => x.Bh = newTopBh);


            // orders starts with one entry per top row, keeping its Id and SeqNo; children with a
            // parent in the list are appended below together with the parent's Id.
            var orders = fyItems.Data.FindAll(x => x.ParentId == null).Select(x =>
            { return new FyOrderItem() { Id = x.Id, Order = x.SeqNo.ToInt() }; }).ToList();

            // 更新父节点Bh编号
            var bhDic = new Dictionary<int, string>();
            // Children are numbered in SeqNo order, and bhDic keeps the next value for each
            // parent. With parent Bh 2, the first child gets 2.1 and each later sibling takes the
            // previous value's last part plus one, so 2.9 is followed by 2.10.
            fyItems.Data.FindAll(x => x.ParentId != null).OrderBy(x => x.SeqNo).ForEach(
                item =>
                {
                    // A child whose ParentId is not in the list is numbered under newTopBh
                    // instead, with its counter keyed by TopId; parents and TopIds share bhDic, so
                    // an Id equal to a TopId shares one counter. Example: with newTopBh 5, two
                    // such children with the same TopId get 5.1 and 5.2.
                    if (fyItemDic.ContainsKey(item.ParentId.ToInt()))
                    {
                        var parentFyItem = fyItemDic[item.ParentId.ToInt()];
                        if (bhDic.ContainsKey(item.ParentId.ToInt()) == false)
                            bhDic.Add(item.ParentId.ToInt(), parentFyItem.BH + ".1");

                        item.Bh = bhDic[item.ParentId.ToInt()];
                        bhDic[item.ParentId.ToInt()] = parentFyItem.BH + "." + (item.Bh.Substring(parentFyItem.BH.Length + 1).ToInt() + 1);

                        // Only children with a parent in the list are added to orders; children
                        // numbered under newTopBh are not.
                        orders.Add(new FyOrderItem() { ParentId = parentFyItem.Id, Order = item.SeqNo.ToInt(), Id = item.Id });
                    }
                    else
                    {
                        if (bhDic.ContainsKey(item.TopId.ToInt()) == false)
                            bhDic.Add(item.TopId.ToInt(), newTopBh + ".1");

                        item.Bh = bhDic[item.TopId.ToInt()];
                        bhDic[item.TopId.ToInt()] = newTopBh + "." + (item.Bh.Substring(newTopBh.Length + 1).ToInt() + 1);
                    }
                });

            // Returns before reordering when there were no top rows and no children with a parent
            // in the list, leaving SeqNo and ItemNo unchanged.
            if (orders == null || orders.Count == 0)
                return;

            var fyItemsProcess = new Wjtz_FyItems();

            var idx = 0;

            fyItemsProcess.Order(orders);            
            // Rows are sorted by Bh part by part, each part padded as a number, so SeqNo follows
            // code order, e.g. 2.1 before 2.2, 2.9 before 2.10, and 2.10 before 3. Each row also
            // gets a fresh CX_ number.
            fyItems.Data.OrderBy(x => string.Join(".", x.Bh.Split('.').Select(p => p.PadLeft(9, '0')))).ForEach(item =>
            {
                item.SeqNo = ++idx;  //重新定义排序ID
                item.ItemNo = StringHelper.GenUniqueNo("CX_");
            });

        }

        /// <summary>
        /// 删除集采表中适应于当前定额计价项目费用汇总表的费用汇总项
        /// </summary>
        /// <param name="catalog"></param>
        /// <param name="fyItems"></param>
        private void DeleteJcItemInZjhzTable(GcCatalog catalog, Wjtz_FyItems fyItems)
        {
            // Rows are matched by Id after ToInt, and fee items with no matching CalcTable row are
            // ignored; a match has IsJcF set to EnumBool.F as text.
            foreach (var fyItem in fyItems.Items)
            {
                var fyTable = catalog.CalcTable;
                var fyItem2 = fyTable.Items.Find(x => x.Id == fyItem.Id.ToInt());
                if(fyItem2 != null)
                    fyItem2.IsJcF = EnumBool.F.ToString();
            }                
        }

        /// <summary>
        /// 将定额项目费用汇总项(部分)插入给集采费用汇总项
        /// </summary>
        /// <param name="catalog"></param>
        /// <param name="fyItems"></param>
        private void InsertJcItemInZjhzTable(GcCatalog catalog, Wjtz_FyItems fyItems)
        {
            // Mirror of DeleteJcItemInZjhzTable: matching CalcTable rows get IsJcF set to
            // EnumBool.T as text, and the rest are skipped.
            foreach (var fyItem in fyItems.Items)
            {
                var fyTable = catalog.CalcTable;
                var fyItem2 = fyTable.Items.Find(x => x.Id == fyItem.Id.ToInt());
                if (fyItem2 == null)
                    continue;

                fyItem2.IsJcF = EnumBool.T.ToString();
            }
        }

        /// <summary>
        /// 同步定额计价项目劳动力数量给集采
        /// </summary>
        /// <param name="zjhzTable"></param>
        /// <param name="id"></param>
        private void UpdateZjHzJss(FyTable zjhzTable, int id)
        {
            // FindIndex returns -1 when no row has the Id, and the indexer below then throws
            // ArgumentOutOfRangeException.
            var idx = zjhzTable.Data.FindIndex(x => x.Id == id);
            var item = zjhzTable.Data[idx];
            // The row at the same index in a deep clone supplies the FsdzItems that are filtered.
            var item2 = zjhzTable.DeepClone().Data[idx];

            // Remark must contain at least one '|', and the text after the first one is the calc
            // base to keep. Example: Remark a|B keeps only FsdzItems whose CalcBase is B.
            var bl = item.Remark.Split('|')[1];
            item.FsdzItems = item2.FsdzItems.FindAll(x => x.CalcBase == bl);
        }
        #endregion


        public override void DoExecWjtz()
        {
            // Loading first means each run uses the file's current contents.
            this.LoadDataFile();


            Wjtz_JcTzItems modelTzDataItems = _djJcWjtzCfg.JcTzItems;

            // Both actions apply every ModelTzData entry in file order, so a later entry acts on
            // rows an earlier one already changed; they differ only in whether the catalog comes
            // from a unit or from a project.
            Action<HLItem> funcHlAction = hl =>
            {
                modelTzDataItems.Items.ForEach(item =>
                    ModelDataProvider.UpdateDjCatalogResInCxResTable(hl.CatalogTable.Data, 
                        item.Bh, item.ConditionBh, item.ReplaceBh, item.LimitXmCode));
            };


            Action<XmItem> funcXmAction = xm =>
            {
                modelTzDataItems.Items.ForEach(item =>
                    ModelDataProvider.UpdateDjCatalogResInCxResTable(xm.CatalogTable.Data, 
                        item.Bh, item.ConditionBh, item.ReplaceBh, item.LimitXmCode));
            };


            IMemento memento = this.GetMainWindowMemento();

            // CurElement values other than XmHl, DanWei, DanWeiGroup and Xm add no steps, so only
            // the config load happens.
            var workflow = new WorkflowExecutor();
            if (this.CurElement == Element.XmHl)
            {
                // 更新单位----------------------------------------------------
                var loader = new LoaderWrapperStep<XmHlItem>(() => HlBll.LoadXmHlData2(HlType.JhHl));
                // XmHl scope: step1 is an UpdateDanWeiStep given both actions, and step2 saves the
                // set, records the undo step and updates the summary Bh values.
                var step1 = new UpdateDanWeiStep() { FuncHlAction = funcHlAction, FuncXmAction = funcXmAction };
                
                var step2 = new XmHlStep<XmHlItem>();
                step2.Execute += (workStep, hl) =>
                {
                    HlBll.SaveXmHlData(hl);

                    this.UpdateExcutor(memento, "定额特殊微调");
                    TestJgDb.UpdateHzBh(hl, null);
                    return WorkflowExecutor.End;
                };

                workflow.AddStep(loader + step1 + step2);

                var dispose = new DisposeStep<XmHlItem>();
                workflow.TryDo(dispose);
                workflow.ExecuteFuncInExec(loader);
            }
            else if (this.CurElement == Element.DanWei || this.CurElement == Element.DanWeiGroup)
            {
                // Unit scope: after the UpdateDanWeiStep, step2 relinks OldMatchBh, prunes the
                // unit table, flags catalog rows and saves.
                var loader = new LoaderWrapperStep<XmHlItem>(() => HlBll.LoadXmHlData2(HlType.JhHl));
                var step1 = new UpdateDanWeiStep() { FuncHlAction = funcHlAction, FuncXmAction = funcXmAction };
                
                var step2 = new XmHlStep<XmHlItem>();
                step2.Execute += (workStep, xmHl) =>
                {

                    //定额和单位
                    xmHl.HlTable.Data.ForEach(hl =>
                    {
                        // Only rows that already have an OldMatchBh are relinked. A row points to
                        // its own Bh when the catalog row with that Bh is of type DiYi, and
                        // otherwise to that catalog row's PBh. Rows with no catalog match keep
                        // their old value.
                        if (hl.OldMatchBh.IsNotNullOrEmpty())
                        {
                            var item = xmHl.CatalogTable.Data.Find(x => x.Bh == hl.Bh);
                            if (item != null)
                            {
                                if (item.Type == CatalogType.DiYi.ToInt())
                                    hl.OldMatchBh = hl.Bh;
                                else
                                    hl.OldMatchBh = item.PBh;
                            }
                        }
                    });

                    // Keeps only rows meeting all four conditions: Bxgc not 5, Cgbz equal to No, a
                    // non-empty Bh and a nonzero P. Example: a row with P 0 is removed even if the
                    // other three hold.
                    xmHl.HlTable.Remove(x => !(x.Bxgc.ToInt() != 5 && x.Cgbz == CgBz.No.ToInt() && x.Bh.IsNotNullOrEmpty() && x.P.ToDecimal() != 0));
                    // Every catalog row is flagged Jhgc before the save.
                    xmHl.CatalogTable.Data.ForEach(x => x.Jhgc = true);

                    HlBll.SaveXmHlData(xmHl);
                    this.UpdateExcutor(memento, "定额特殊微调");
                    TestJgDb.UpdateHzBh(xmHl, null);
                    return WorkflowExecutor.End;
                };
                                
                workflow.AddStep(loader + step1 + step2);
                var dispose = new DisposeStep<XmHlItem>();
                workflow.TryDo(dispose);
                workflow.ExecuteFuncInExec(loader);
            }
            else if (this.CurElement == Element.Xm)
            {
                var loader = new LoaderWrapperStep<XmItem>(PrjBll.LoadXmData);
                // Xm scope: step1 runs only funcXmAction on the loaded project, and step2 records
                // the undo step and updates the summary Bh values.
                var step1 = new NewXmStep<XmItem>() { FuncXmAction = funcXmAction };
                
                var step2 = new NewXmStep<XmItem>();
                step2.Execute += (stepItem, xm) =>
                {
                    this.UpdateExcutor(memento, "定额特殊微调");
                    TestJgDb.UpdateHzBh(xm, null);
                    return WorkflowExecutor.End;
                };
                                
                workflow.AddStep(loader + step1 + step2);

                var dispose = new DisposeStep<XmItem>();
                workflow.TryDo(dispose);
                workflow.ExecuteFuncInExec(loader);
            }
        }
    }

    /// <summary>
    /// Holds the three parsed sections; JcTzItems and FyItems start empty, while FyConfig stays
    /// null until LoadDataFile sets it.
    /// </summary>
    public class DjJcWjtzCfg
    {
        private Wjtz_JcTzItems _cTzItems;
        private Wjtz_FyItems _fyItems;
        private FyConfig _fyConfig;

        public DjJcWjtzCfg()
        { 
            _cTzItems = new Wjtz_JcTzItems();
            _fyItems = new Wjtz_FyItems();
        }

        public Wjtz_JcTzItems JcTzItems
        {
            get { return _cTzItems; }
            set { _cTzItems = value; }
        }

        public Wjtz_FyItems FyItems
        {
            get { return _fyItems; }
            set { _fyItems = value; }
        }

        public FyConfig FyConfig
        {
            get { return _fyConfig; }
            set { _fyConfig = value; }
        }
    }

    /// <summary>
    /// Wraps the list of ModelTzData entries, created empty so LoadDataFile can add to it directly.
    /// </summary>
    public class Wjtz_JcTzItems
    {
        private List<Wjtz_JcTzItem> _items;

        public Wjtz_JcTzItems()
        {
            _items = new List<Wjtz_JcTzItem>();
        }

        public List<Wjtz_JcTzItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }

}
