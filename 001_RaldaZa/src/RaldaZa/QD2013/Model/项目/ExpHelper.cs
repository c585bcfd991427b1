/*
 * Edits and evaluates the expression lines (ExpInfo) of one XmItem. The constructor merges the
 * lines of the item's 专业工程 children into its own list, sets them as the editable Lines and
 * initialises them through DBUtil. SaveChanged compares the edited lines with the parent's lines:
 * when nothing differs it only recalculates, otherwise it writes the lines back, recalculates,
 * logs, bumps the document version and registers an undo. The CalcValue overloads evaluate lines
 * through LisX, and FindValue chains the quantities of sibling items. The baseLines and editLines
 * fields are shared scratch state that several members overwrite.
 */
using RaldaZa.QD2013.Model.组价;
using System;
using System.Linq;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.项目
{
    public class ExpHelper
    {
        private XmItem xmItem;
        /// <summary>
        /// Reassigned by the Lines setter, by both accessors of OriLines and by SaveChanged, so its
        /// value only holds until the next of those calls.
        /// </summary>
        private ElementList<ExpLine> baseLines;
        /// <summary>
        /// Backing field of Lines; the OriLines setter and SaveChanged also reassign it.
        /// </summary>
        private ElementList<ExpLine> editLines;

        public XmItem Xmitem
        {
            get { return xmItem; }
            private set { xmItem = value; }
        }

        /// <summary>
        /// Construction has side effects on the item: it may create its ExpInfo, merges child lines
        /// into it and runs DBUtil initialisation.
        /// </summary>
        public ExpHelper(XmItem xmitem)
        {
            Xmitem = xmitem;
            Expand();
        }

        void Expand()
        {
            // A new list gets the name "expinfo" and this helper as its Designer, the same setup
            // that OriLines uses for the lists it builds.
            if (Xmitem.ExpInfo == null)
            {
                Xmitem.ExpInfo = new ElementList<ExpLine>();
                Xmitem.ExpInfo.Element.Name = "expinfo";
                Xmitem.ExpInfo.Element.Designer = this;
            }

            // Only children marked 专业工程 contribute lines. A line already in the list, compared
            // with ==, is not added a second time.
            foreach (var item in this.Xmitem.XmInfos.Where(p => p.Is专业工程))
            {
                foreach (var line in item.ExpInfo)
                {
                    if (!Xmitem.ExpInfo.Any(p => p == line))
                    {
                        Xmitem.ExpInfo.Add(line);
                    }
                }
            }

            // Passing the item's own ExpInfo through the Lines setter makes base and edit lines
            // the same list. It also renames every IsAdd line's element and registers ExpGcls
            // entries when the item is in 工程量确定 mode.
            Lines = Xmitem.ExpInfo;

            Xmitem.DBUtil.InitExp(this.Xmitem);
            if (Xmitem.DesignMode == DesignMode.施工)
            {
                // In 施工 mode DBUtil is also given the combined OriLines view, built after Lines
                // has been set.
                Xmitem.DBUtil.AsScgcExp(OriLines);
            }
        }

        public string AsExpLines(ElementList<ExpLine> expLines)
        {
            ElementListStringSerializer ser = new ElementListStringSerializer();
            return ser.Serialize(expLines);
        }

        /// <summary>
        /// Returns false when no line differs by name from the parent's lines, and true after a
        /// full save. IsNeedCal=false skips the recalculation steps in either path.
        /// </summary>
        public bool SaveChanged(bool IsNeedCal = true)
        {
            baseLines = ((XmItem)Xmitem.Parent).ExpInfo;
            editLines = this.Lines;

            // A change means a line of the parent's ExpInfo whose Element matches an edited line's
            // Element but whose Name differs.
            var q = from p1 in baseLines
                    join p2 in editLines
                    on p1.Element equals p2.Element
                    where p1.Name != p2.Name
                    select new { P1 = p1, P2 = p2 };

            bool isChanged = q.Count() > 0;
            if (!isChanged)
            {
                if (IsNeedCal)
                {
                    // Sums only the parent's IsAdd lines. CalcValue takes a memento and undoes it,
                    // so its changes to design mode do not remain.
                    CalcValue(from p in baseLines where p.IsAdd select p);

                    if (this.Xmitem.DesignMode == DesignMode.工程量确定)
                    {
                        foreach (var item in Xmitem.XmInfos.Where(p => p.Is已配过))
                        {
                            Xmitem.CwhsChanged(item);
                        }
                    }

                    if (this.Xmitem.DesignMode == DesignMode.施工)
                    {
                        this.Xmitem.RefreshXmGclByScgc();
                        this.Xmitem.ReSetScalePer();
                    }
                }
                return false;
            }

            // The quantity is captured before the write-back so GclInputConfig can compare it with
            // the current Gcl.
            var oldGcl = this.Xmitem.Gcl;
            if (Xmitem.DesignMode == DesignMode.工程量确定)
            {
                GclInputConfig(Xmitem, oldGcl);
            }

            using (LogHelper lh = new LogHelper(Xmitem, this.Xmitem.XmName + "施工方式设计表达式"))
            {
                // In 工程量确定 mode the old ExpInfo is copied into PscgInfo before the next assignment
                // replaces it, so this step must stay first.
                if (Xmitem.PscgInfo.Mode == DesignMode.工程量确定)
                {
                    Xmitem.Gclmode = GclMode.工程量控制;
                    Xmitem.PscgInfo.ExpInfo = Xmitem.ExpInfo;
                }
                else
                {
                    Xmitem.Gclmode = GclMode.实际完成;
                }
                Xmitem.ExpInfo = this.Lines;

                var item = Xmitem;
                // From here on the item is in 工程量确定 mode. CreateMemento sets that mode again,
                // after its snapshot.
                Xmitem.SetDesignMode(DesignMode.工程量确定);
                this.CreateMemento();

                lh.SaveLog(this.Xmitem.Journal, $"设置{this.Xmitem.XmName}计算式");

                foreach (var line in Xmitem.ExpInfo.Where(p => p.IsAdd))
                {
                    // Logs only lines whose element has children and whose parent group type is
                    // 虚拟清单.
                    if (line.Element.Children.Count() != 0 && line.Element.Parent.Element.Items.ArchiveList.Md5.GroupType == "虚拟清单")
                    {
                        var arch = line.Element.Archive;
                        item.Journal.Logger("高级编辑时，增加了【" + arch.xmName + "】");
                    }
                    // A line counts as cyclic when one of its element's children is also a
                    // descendant of this item; only the first such child is logged.
                    var cyclic = (from child in line.Element.Children where item.Descendant(d => d == child) != null select child).FirstOrDefault();
                    if (cyclic != null)
                    {
                        item.Journal.Logger("添加了一个循环引用的计算式【" + (cyclic as Element).Archive.xmName + "】");
                    }
                }

                if (IsNeedCal && Xmitem.DesignMode == DesignMode.工程量确定)
                {
                    // Lines of rate projects (IsRatePrj) are left out of the recalculation.
                    var q2 = from p in Lines where p.IsAdd && !p.Element.Element.IsRatePrj select p;
                    CalcValue(q2);
                }

                // Unlike the no-change path, this walks the parent's XmInfos, not this item's own.
                foreach (var Xmitemitem in Xmitem.Parent.XmInfos.Where(p => p.Is已配过))
                {
                    Xmitem.CwhsChanged(Xmitemitem);
                }

                Xmitem.DBUtil.AsScgcExp(this.OriLines);
                Xmitem.DBUtil.ScglgclToScgclLj(Xmitem);
                this.Xmitem.Document.IncrVersion();

                Xmitem.Update原估算造价();
                Xmitem.Parent.Update清单含量栏();

                if (Xmitem.DesignMode == DesignMode.施工)
                {
                    Xmitem.RefreshXmGclByScgc();
                }
            }

            baseLines = ((XmItem)Xmitem.Parent).ExpInfo;
            editLines = Xmitem.ExpInfo;

            // Repeats the name comparison against the written-back ExpInfo. Any remaining mismatch
            // is logged and aborts with an exception, after all the changes above have already
            // been made.
            var q1 = (from p1 in baseLines join p2 in editLines on p1.Element equals p2.Element where p1.Name != p2.Name select new { P1 = p1, P2 = p2 }).ToArray();
            if (q1.Length > 0)
            {
                Xmitem.Journal.Logger("存在两者不一致");

                throw new Exception("无法保存表达式，因为里面包含了计算式没有改变的子节点。");
            }

            // The undo entry takes a fresh memento when it is invoked.
            this.Xmitem.Journal.AddUnDo(item => CreateMemento());

            return true;
        }

        /// <summary>
        /// Finds the items of the first 甲供 CgInfo that has IsHasFuJia. If any exist and Gcl differs
        /// from oldGcl, their JJGcl is set to the new Gcl and each gets an ExpLine holding the
        /// difference.
        /// </summary>
        private static void GclInputConfig(XmItem xmItem, double oldGcl)
        {
            // FirstOrDefault is applied to a sequence of per-CgInfo item sequences, so the result
            // is the first match's items, which may be empty, or null when no CgInfo qualifies.
            var gclInputList = (from p in xmItem.PscgInfo.CgInfos
                                where p.Role == CgRole.甲供 && p.IsHasFuJia
                                select xmItem.AllXmItems.Where(x => x.XmGuid == p.CgItemGuid)).FirstOrDefault();
            if (gclInputList != null && gclInputList.Any() && xmItem.Gcl != oldGcl)
            {
                Configuration.GclInputItem.SetGclInput(gclInputList, n => n.JJGcl = xmItem.Gcl);

                // For example, old 10 and new 12.5 give the expression text "2.5".
                var tj = xmItem.Gcl - oldGcl;
                var element = xmItem.Element;
                var exps = new List<ExpLine>();
                exps.AddRange(gclInputList.Select(q => new ExpLine()
                {
                    Exp = tj.ToString(),
                    Element = q.Element
                }));

                foreach (var item in exps)
                {
                    if (item.Element.Element.Items.ArchiveList.Md5.GroupType == "长度变化表")
                    {
                        // Each 长度变化表 line goes to index 0, so several such lines end up in reverse
                        // order ahead of all others.
                        element.ExpInfo.Insert(0, item);
                    }
                    else
                    {
                        element.ExpInfo.Add(item);
                    }

                }
                // Stamps every line of the element's list, not only the new ones, with the
                // element's ZjxmGuid.
                foreach (var item in element.ExpInfo)
                {
                    item.ZjxmGuid = element.ZjxmGuid;
                }
            }

        }

        public ElementList<ExpLine> Lines
        {
            get
            {
                return editLines;
            }
            // Setting Lines also resets baseLines to the item's current ExpInfo and updates every
            // IsAdd line in place.
            set
            {
                editLines = value;
                baseLines = this.Xmitem.ExpInfo;
                foreach (var line in value.Where(p => p.IsAdd))
                {
                    Element element = line.Element;
                    element.Name = Xmitem.XmName;

                    // In 工程量确定 mode an ExpGcls entry is created for each line archive that has
                    // none yet, with the line's Exp as its expression.
                    if (this.Xmitem.DesignMode == DesignMode.工程量确定
                        && !Xmitem.ExpGcls.Any(g => g.Item == line.Element.Archive))
                    {
                        ZgsGclDocumentExp zgsGclDocumentExp = new ZgsGclDocumentExp();
                        zgsGclDocumentExp.Item = line.Element.Archive;
                        zgsGclDocumentExp.ExpressionGcl = line.Exp;
                        Xmitem.ExpGcls.Add(zgsGclDocumentExp);
                    }
                    // For codes starting with 040501B003 or 040501B004, an existing entry for the
                    // archive gets the line's current Exp. The object created on the next line is
                    // replaced at once by the found entry.
                    if (this.Xmitem.DesignMode == DesignMode.工程量确定
                        && line.Element.ZgsBianma != null
                        && "040501B003,040501B004".Split(',').Any(p => line.Element.ZgsBianma.StartsWith(p))
                        && Xmitem.ExpGcls.Any(g => g.Item == line.Element.Archive))
                    {
                        ZgsGclDocumentExp zgsGclDocumentExp = new ZgsGclDocumentExp();
                        zgsGclDocumentExp = Xmitem.ExpGcls.Where(g => g.Item == line.Element.Archive)
                            .FirstOrDefault();
                        zgsGclDocumentExp.Item = line.Element.Archive;
                        zgsGclDocumentExp.ExpressionGcl = line.Exp;
                    }

                    line.Element = null;
                    line.Element = element;
                }
            }
        }

        /// <summary>
        /// The getter returns a new list; it does not return the item's ExpInfo.
        /// </summary>
        public ElementList<ExpLine> OriLines
        {
            get
            {
                baseLines = this.Xmitem.ExpInfo;
                editLines = this.Lines;

                // Combines the item's IsAdd lines with the non-IsAdd edited lines that are renamed
                // versions of ExpInfo lines; Union drops duplicates.
                var q1 = (from p in baseLines where p.IsAdd select p).Union
                     (from p1 in this.Xmitem.ExpInfo
                      join p2 in editLines on p1.Element equals p2.Element
                      where p1.Name != p2.Name && !p2.IsAdd
                      select p2);

                ElementList<ExpLine> ee = new ElementList<ExpLine>();
                ee.Element.Name = "expinfo";
                ee.Element.Designer = this;
                foreach (var item in q1)
                    ee.Add(item);

                return ee;
            }
            // Lines from the given list that are not found in the item's ExpInfo (compared with
            // ==) are appended to it. baseLines and editLines are overwritten as a side effect.
            set
            {
                baseLines = value;
                editLines = this.Xmitem.ExpInfo;

                foreach (var line in baseLines)
                {
                    if (editLines.Any(p => p == line))
                    {
                        foreach (var obj in editLines.Where(p => p == line && p != line).ToArray())
                            editLines.Remove(obj);
                    }
                    else
                        editLines.Add(line);
                }

            }
        }

        /// <summary>
        /// 查找数量
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public object FindValue(string name)
        {
            // Read first so it is available as the fallback once the parent chain has been tried.
            var line = this.Lines.FirstOrDefault(p => p.Name == name);

            // With an XmItem parent, the parent's Gcl is passed through each sibling's ExpInfo in
            // order, ending with this item's own.
            if (this.Xmitem.Parent is XmItem)
            {
                var pitem = (XmItem)this.Xmitem.Parent;
                double d = pitem.Gcl;
                // Example: parent Gcl 100, a first sibling turning 100 into 80 and this item
                // turning 80 into 40 gives 40. If a sibling's result is NaN, the walk stops and
                // keeps the last good value, such as 100.
                foreach (var a in pitem.XmInfos)
                {
                    if (a != this.Xmitem)
                    {
                        if (double.IsNaN(a.ExpInfo.GetValue(d)))
                        {
                            break;
                        }
                        else
                        {
                            d = a.ExpInfo.GetValue(d);
                        }
                    }
                    else
                    {
                        d = a.ExpInfo.GetValue(d);
                        break;
                    }
                }

                // NaN here means that this item's own step (or the parent's Gcl) gave NaN; only
                // then is the named line calculated directly.
                if (!d.IsNaN())
                {
                    return d;
                }
            }

            if (line != null)
            {
                return this.CalcValue(line);
            }
            return double.NaN;
        }

        /// <summary>
        /// Each IsAdd line is cast to ZgsLineGcl, so a line of another type throws
        /// InvalidCastException.
        /// </summary>
        public string Jss()
        {
            LisX lisx = new LisX("空zgs项目");
            foreach (var item in this.Lines.Where(p => p.IsAdd))
            {
                lisx.Add((ZgsLineGcl)item);
            }

            return lisx.GetJss();
        }

        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public double CalcValue(ExpLine line)
        {
            // A zero quantity returns 0 and a 费用项目 returns its Gcl, both without evaluating the
            // line.
            if (this.Xmitem.Gcl == 0)
                return 0;
            if (this.Xmitem.PrjType == EPrjType.费用项目)
                return this.Xmitem.Gcl;
            string ext = "";

            LisX lisx = new LisX((string)this.Xmitem.GetValue("XmName"));


            // In 施工 mode only the requested line is used as stored. Every other IsAdd line is
            // replaced by a snapshot of its archive's expression text, SgGclJss value and Gcl.
            if (this.Xmitem.DesignMode == DesignMode.施工)
            {
                foreach (var item in this.Lines.Where(p => p.IsAdd))
                {
                    if (item == line)
                    {
                        lisx.Add((ZgsLineGcl)item);
                        continue;
                    }

                    ZgsLineGcl zgs = new ZgsLineGcl();

                    zgs.Exp = item.Element.Archive.ExpInfo.Jss();

                    zgs.GclExp = (string)item.Element.Archive.GetValue("SgGclJss");

                    zgs.Name = item.Name;
                    zgs.Result = item.Element.Archive.Gcl;
                    zgs.IsAdd = item.IsAdd;

                    lisx.Add(zgs);
                }
            }
            else
            {
                foreach (var item in this.Lines.Where(p => p.IsAdd))
                {
                    lisx.Add((ZgsLineGcl)item);
                }

            }

            // The "MEA" value, defaulting to "-1", is passed as the extra argument to LisX's
            // calculation.
            ext = this.Xmitem.GetValue("MEA", "-1").ToString();

            double outResult;
            lisx.CalcValue(line.Name, out outResult, ext);
            return outResult;
        }

        /// <summary>
        /// Returns the sum of the Results of IsAdd lines that are actually evaluated. Every line's
        /// Result is written, even for lines that are not summed.
        /// </summary>
        public double CalcValue(IEnumerable<ExpLine> lines)
        {
            LisX lisx = new LisX("空项目");
            // Taking the memento switches the item to 工程量确定 mode; the Undo at the end of the
            // method reverses the memento.
            IMemento memory = CreateMemento();

            double sumValue = 0;

            // True only for a 虚拟清单 group whose 检查类型 contains "1", or a 清单 group whose NormListType
            // contains "1"; a null model gives false.
            Func<Md5ManagerModel, bool> funContains = p =>
            {
                if (p == null)
                    return false;
                if (p.GroupType == "虚拟清单")
                    return p.Metadata.TzPropert.检查类型 == null ? false : p.Metadata.TzPropert.检查类型.ContainsString("1");
                if (p.GroupType == "清单")
                    return p.Metadata.NormListType == null ? false : p.Metadata.NormListType.ContainsString("1");


                return false;
            };

            // Deferred query: each FirstOrDefault below enumerates it again, looking up the cached
            // GclExp or falling back to the element's own Exp.
            var q1 = from line in lines
                     let q = GclExpCache.GetGclExp(line.Element.Element, this.Xmitem.Classify) ?? line.Element.Element.Exp
                     select q;

            foreach (var item in lines)
            {
                // A name already present in the LisX gets "(2)" appended; this renames the
                // caller's line object itself.
                if (lisx.Lines.I.Any(p => p.Name == item.Name))
                {
                    item.Name = item.Name + "(2)";
                }
                if (!funContains.Invoke(item.Element.Archive.ArchiveList.Md5))
                {
                    // A line whose Exp equals one of the default expressions takes Gcl as its
                    // Result and is not added to the sum.
                    string exp1 = q1.FirstOrDefault(p => p == item.Exp);
                    if (exp1 != null && !funContains.Invoke(item.Element.Archive.ArchiveList.Md5))
                    {
                        item.Result = this.Xmitem.Gcl;
                        continue;
                    }
                }

                // A line whose element has no children also takes Gcl and is skipped from the sum.
                // For example, IsAdd lines evaluating to 2 and 3 plus one childless line return 5.
                if (item.Element.Children.None())
                {
                    item.Result = this.Xmitem.Gcl;
                    continue;
                }

                object obj = lisx.Eval(item.Exp);
                // A string result is resolved by name and offset by Gcl. A null result falls back
                // to Gcl. Any other result must be a double, or the cast throws.
                if (obj is string)
                {
                    item.Result = lisx.CalcValue(item.Name) + this.Xmitem.Gcl;
                }
                else if (obj == null)
                {
                    item.Result = this.Xmitem.Gcl;
                }
                else
                {
                    item.Result = (double)obj;
                }
                if (item.IsAdd)
                {
                    sumValue += item.Result;
                }
            }
            memory.Undo();
            return sumValue;
        }

        public double CalcValue()
        {

            return this.CalcValue(this.Lines);
        }

        /// <summary>
        /// The snapshot covers the parent when the item is a 专业工程 with a parent, and otherwise the
        /// item itself.
        /// </summary>
        IMemento CreateMemento()
        {
            var item = Xmitem;
            var memento = XmMemento.Create((item.Is专业工程 && item.Parent != null) ? item.Parent : item);

            // The snapshot is taken before the mode change, so undoing it returns to the mode the
            // item had before.
            this.Xmitem.SetDesignMode(DesignMode.工程量确定);
            return memento;
        }

        /// <summary>
        /// 考虑导入的老项目包含修正系数但是没有附加工料机的情况
        /// </summary>
        private double GetXsWithoutGljFlag(ExpLine line)
        {
            // Returns 1 only for a "工料机单价" line whose archive has gclxs other than 1 and no
            // XhlItems; for example gclxs 1.2 with no Xhl items gives 1. Every other case gives 0.
            if (line.Name == "工料机单价")
            {

                var arch = line.Element.Archive;


                if (arch.gclxs != 1 && !arch.XhlItems.Any())
                {
                    return 1;
                }
            }

            return 0;
        }
    }
}
