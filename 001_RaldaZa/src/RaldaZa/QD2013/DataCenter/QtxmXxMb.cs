/*
 * Holds template tables grouped by a rate number Bl and copies their checked rows into a project's
 * fee tree as new Gclx fee items. HaveTableByBl and HaveTableByMc test the QtxmXxTables list, and
 * UpdateQtxmXxTable copies a table's name into its rows' group titles. ResetFyTable walks an
 * FyTable level by level to count leaves and find candidate parents, then places each matching
 * table's rows under a parent chosen from parentbh, from a fixed list of fee numbers, or from
 * numbered bands when a template id mbid is given. With mbid, OnlyFindParent first builds an Xmgc
 * node with BH 99 under each banded parent. Until QtxmXxTables is set, these methods return false
 * or return early.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CxXxjDbLibrary;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Resources;
using Newtonsoft.Json;
using RaldaZa.QD2013.Data.Core.Standard.Model.RationModel;
using RaldaZa.QD2013.Data.Core.Standard.Model.MaterialModel;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;


namespace RaldaZa.QD2013.DataCenter
{
    public class QtxmXxMb
    {
        /// <summary>
        /// 用于保存清单专项项目文件中的内容条目
        /// </summary>
        private QtxmXxTables qtxmXxTables;

        public QtxmXxTables QtxmXxTables
        {
            get
            {
                return qtxmXxTables;
            }
            set
            {
                qtxmXxTables = value;
            }
        }

        public QtxmXxMb()
        {
            if (HaveTableByBl("70"))
            {
                UpdateQtxmXxTable("70");
            }
        }

        /// <summary>
        /// 根据清单费率号调取清单特项模板数据表的信息
        /// </summary>
        /// <param name="bl">清单费率号</param>
        public void UpdateQtxmXxTable(string bl)
        {
            // Only tables whose Bl is one of these six rate numbers are touched, so a bl outside
            // them changes nothing.
            string[] blList = { "20", "30", "40", "50", "60", "70" };

            if (QtxmXxTables == null)
                return;

            var tables = QtxmXxTables.Where(x => blList.Contains(x.Bl));

            foreach (QtxmXxTable table in tables)
            {
                if (table.Bl != bl || table.QtxmXxFyTables == null)
                    continue;

                // Rows whose own Bl is also one of the six keep their group title, and every other
                // row takes the table's Mc as Fzbt. For example, with bl 30, a table with Bl 30
                // and Mc X gives Fzbt X to its row with Bl min but not to a row with Bl 40.
                foreach (QtxmXxFyTable fyTable in table.QtxmXxFyTables.Where(x => !blList.Contains(x.Bl)))
                    fyTable.Fzbt = table.Mc;
            }
        }

        /// <summary>
        /// 判断模板数据源内是否存在某个费率的项目表
        /// </summary>
        /// <param name="bl">费率</param>
        /// <returns></returns>
        public bool HaveTableByBl(string bl)
        {
            if (QtxmXxTables == null)
                return false;

            return QtxmXxTables.Any(x => x.Bl == bl);
        }

        /// <summary>
        /// 判断模板数据源内是否存在名称
        /// </summary>
        /// <param name="mc">名称</param>
        /// <returns></returns>
        public bool HaveTableByMc(string mc)
        {
            if (QtxmXxTables == null)
                return false;

            return QtxmXxTables.Any(x => x.Mc == mc);
        }

        /// <summary>
        /// 重置当前项目的非预算的项目列表，根据费率重新读取内容
        /// </summary>
        /// <param name="fyTable"></param>
        public bool ResetFyTable(FyTable fyTable, string bl, string parentbh = null, Action<string> fyItemFinder = null, string mbid="")
        {
            // This flag becomes true only when the walk meets a childless Dxjh item, and it is
            // also the return value. So the method returns true for that case and false otherwise,
            // even when fee items were added.
            bool needInsert = false;

            // Passing this check also means QtxmXxTables is not null for the query further down.
            if (!HaveTableByBl(bl))
                return false;
    
            // Every Gclx item in the fee table seeds the walk. The same list is later searched for
            // the parent with BH 99, 00 or parentbh.
            IEnumerable<FyItem> gclxItems = fyTable.FindItems(x => x.Name == XmResources.Gclx);            

            List<FyItem> parents = gclxItems.ToList();
            List<FyItem> searchParents = parents;
            List<FyItem> onlyNodeItems =new List<FyItem>();
            List<FyItem> qtxmItems =new List<FyItem>();
            int onlyNodeItemsCount = 0;
            List<FyItem> subParents = null;
            // Each pass walks one level. A child with its own children goes into subParents for
            // the next pass, unless that child collection is named Xmgc; every Dxjh child goes
            // there too. Other children not named Xmgc count as leaves in onlyNodeItems. Items
            // with BH 99 directly under a Gclx item are gathered in qtxmItems. The loop ends on
            // the first pass that queues nothing.
            do
            {
                subParents = new List<FyItem>();

                foreach (FyItem parent in searchParents)
                {
                    // A parent is expanded when parentbh is empty, when its BH equals parentbh, or
                    // whenever mbid is given, so mbid overrides the parentbh filter.
                    if ((!string.IsNullOrEmpty(parentbh) && parent.BH == parentbh)
                        || string.IsNullOrEmpty(parentbh) || !string.IsNullOrEmpty(mbid))
                        if (parent.FyItems != null && parent.FyItems.Count > 0)
                        {
                            foreach (FyItem item in parent.FyItems)
                            {
                                if (item.Parent.Name == XmResources.Gclx && item.BH=="99")
                                {
                                    qtxmItems.Add(item);
                                }

                                // A Dxjh child is queued even without children, so that the next
                                // pass sees it as a leaf and sets needInsert.
                                if ((item.FyItems != null &&
                                    item.FyItems.Count > 0 && item.FyItems.Name != XmResources.Xmgc) ||
                                    item.Name == XmResources.Dxjh)
                                    subParents.Add(item);
                                else if(item.Name != XmResources.Xmgc)
                                        onlyNodeItems.Add(item);
                            }
                        }
                        else
                        {
                            if (parent.Parent.Name == XmResources.Gclx && parent.BH == "99")
                                qtxmItems.Add(parent);

                            // A childless parent counts as a leaf unless its name is one of these
                            // ten structural types.
                            if (!(parent.Name == XmResources.Xmgc ||
                                parent.Name == XmResources.Xmclf ||
                                parent.Name == XmResources.Xmgcl ||
                                parent.Name == XmResources.Dxjh ||
                                parent.Name == XmResources.Qtxm ||
                                parent.Name == XmResources.Bdsgf ||
                                parent.Name == XmResources.Dspj ||
                                parent.Name == XmResources.Vrfmrj ||
                                parent.Name == XmResources.Gdzc ||
                                parent.Name == XmResources.Xzzc))
                            onlyNodeItems.Add(parent);

                            if (parent.Name == XmResources.Dxjh)
                                needInsert = true;
                        }
                }

                searchParents = subParents;

                // This keeps the leaf count from the first pass that found any leaves. Later
                // passes still grow onlyNodeItems but not this number, which feeds only the
                // progress text.
                if (onlyNodeItemsCount == 0)
                    onlyNodeItemsCount = onlyNodeItems.Count;
            }
            while (subParents.Count > 0);

            // This is a deferred query, so Any and the foreach below each enumerate the current
            // QtxmXxTables again.
            var tables = from t in QtxmXxTables
                         where t.Bl == bl
                         select t;

            // tables.Any() holds whenever HaveTableByBl passed, so this fires when the fee table
            // has no Gclx items at all. The user is told to insert the list template again, and
            // nothing is changed.
            if (parents.Count == 0 && tables.Any())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(@"-->没有找到{0}号清单模板，无法填充，请重新插入清单模板", bl);
                MessageBox.Show(sb.ToString());
                return false;
            }

            // fyItemFinder only receives progress text, and null skips every progress message.
            if (fyItemFinder != null)
            {
                fyItemFinder.Invoke("需要添加的费率数量：" + onlyNodeItemsCount);
                fyItemFinder.Invoke("需要添加的清单项目数量："
                    + qtxmItems.Count
                    );
            }

            // temp1 counts template tables placed in the Dxjh and mbid paths. temp2 counts added
            // fees and gates Sfm and SyncAdd below.
            int temp1 = 0;
            int temp2 = 0;

            foreach (QtxmXxTable table in tables)
            {
                FyItem parent = null; 

                if (string.IsNullOrEmpty(parentbh))
                {
                    // By default the new fees go under the Gclx item with BH 99, or BH 00 when
                    // there is none. The result is null when the walk list has neither.
                    parent = parents.Find(x => x.Name == XmResources.Gclx && x.BH == "99") ?? parents.Find(x => x.Name == XmResources.Gclx && x.BH == "00");
                    if (string.IsNullOrEmpty(mbid))
                    {
                        // With a Dxjh leaf and no mbid, each table goes to a fixed parent by its
                        // position: the first to BH 30, then 34, 35, 39 and 60. A sixth table
                        // fails the temp1 < 5 check and ends the method with a message and false,
                        // and fees added for earlier tables stay in place.
                        if (needInsert)
                        {
                            if (QtxmXxTables != null && QtxmXxTables.Count > 0 && temp1 < 5 && temp2 < 13)
                            {
                                parent = null;
                                switch (temp1)
                                {
                                    case 0:
                                        parent = fyTable.FindItem(x => x.Name == XmResources.Gclx && x.BH == "30");
                                        break;
                                    case 1:
                                        parent = fyTable.FindItem(x => x.Name == XmResources.Gclx && x.BH == "34");
                                        break;
                                    case 2:
                                        parent = fyTable.FindItem(x => x.Name == XmResources.Gclx && x.BH == "35");
                                        break;
                                    case 3:
                                        parent = fyTable.FindItem(x => x.Name == XmResources.Gclx && x.BH == "39");
                                        break;
                                    case 4:
                                        parent = fyTable.FindItem(x => x.Name == XmResources.Gclx && x.BH == "60");
                                        break;
                                }

                                temp1 += 1;

                                // temp2 wraps after 11: from 11 it drops to 0 and from 12 to 1,
                                // otherwise it rises by one. So the temp2 < 13 gate holds unless
                                // the fee loop has pushed temp2 to 13 or more.
                                if (temp2 >= 11)
                                    temp2 -= 11;
                                else
                                    temp2 += 1;

                            }
                            else
                            {
                                MessageBox.Show("选择的清单内没有项目存在。");
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // With mbid, each table instead covers a band of Gclx numbers chosen by
                        // temp1. OnlyFindParent runs under every number that is found.
                        if (QtxmXxTables != null && QtxmXxTables.Count > 0 && temp1 < 5 && temp2 < 13)
                        {
                            parent = null;

                            int m=0;
                            int o = m;
                            int n = o;

                            // (m, o) gives the range m to o − 1, and (n, o) gives a second range
                            // that is empty unless n < o. For temp1 0 that is 34 to 40 with no
                            // second range. For temp1 4 it is 62 to 80 and then 67 to 80 again.
                            switch (temp1)
                            {
                                case 0:
                                    m=34;
                                    o=41;
                                    n=60;
                                    break;
                                case 1:
                                    m=40;
                                    o=42;
                                    n=61;
                                    break;
                                case 2:
                                    m=43;
                                    o=47;
                                    n=62;
                                    break;
                                case 3:
                                    m=48;
                                    o=49;
                                    n=63;
                                    break;
                                case 4:
                                    m=62;
                                    o=81;
                                    n=67;
                                    break;
                            }

                            temp1 += 1;

                            // temp2 wraps here as in the Dxjh path.
                            if (temp2 >= 11)
                                temp2 -= 11;
                            else
                                temp2 += 1;

                            for (int i = m; i < o; i++)
                            {
                                // The BH text is the number, with a leading zero when it has one
                                // digit, such as 07. A number of three or more digits throws.
                                if (i.ToString().Length == 2)
                                {
                                    parent = fyTable.FindItem(x => x.Name == XmResources.Gclx && x.BH == i.ToString());

                                    // parent is reassigned on each lookup. After both loops it
                                    // holds the result for the last number tried, which may be
                                    // null, and this table's fees go under it.
                                    if (parent != null)
                                        OnlyFindParent(parent, mbid);
                                }
                                else if (i.ToString().Length == 1)
                                {
                                    parent = fyTable.FindItem(x => x.Name == XmResources.Gclx && x.BH == "0" + i.ToString());
                                    
                                    if (parent != null)
                                        OnlyFindParent(parent, mbid);
                                }
                                else
                                {
                                    throw new Exception("最后一级的费用号长度大于2，请查阅代码");
                                }
                            }

                            for (int i = n; i < o; i++)
                            {
                                if (i.ToString().Length == 2)
                                {
                                    parent = fyTable.FindItem(x => x.Name == XmResources.Gclx && x.BH == i.ToString());
                                    
                                    if (parent != null)
                                        OnlyFindParent(parent, mbid);
                                }
                                else if (i.ToString().Length == 1)
                                {
                                    parent = fyTable.FindItem(x => x.Name == XmResources.Gclx && x.BH == "0" + i.ToString());
                                    
                                    if (parent != null)
                                        OnlyFindParent(parent, mbid);
                                }
                                else
                                {
                                    throw new Exception("最后一级的费用号长度大于2，请查阅代码");
                                }
                            }

                            // temp1 is at least 1 after the increment, and temp2 after the wrap
                            // lies between 0 and 11. So this rejects only temp2 0: for example, a
                            // temp2 of 11 wraps to 0 and ends the method with a message and false.
                            if (!(temp1 > 0 && temp2 > 0 && temp2 < 12))
                            {
                                MessageBox.Show("选择的清单内没有项目存在。");
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // With parentbh, the fees go under the Gclx item with that BH from the first
                    // walk list, and the fixed-list and mbid placement above is skipped.
                    parent = parents.Find(x => x.Name == XmResources.Gclx && x.BH == parentbh);
                }
                    foreach (QtxmXxFyTable item in table.QtxmXxFyTables)
                    {
                        // Rows with Bl min or zmxapjjf are skipped, and so are unchecked rows.
                        // Each other row becomes one Gclx fee item with quantity 1, unit 项, and
                        // the row's Bl as its BL, Fl and NzblValue.
                        if (item.Bl != "min" && item.Bl != "zmxapjjf" && item.Checked)
                        {
                            // Under the parent with BH 17 the new item is itself marked IsGclx
                            // with BH 99. Elsewhere it has IsGclx false and no BH.
                            bool findChildGclx = parent.BH == "17";

                            // temp2 is incremented only inside this message, so fees raise it only
                            // when fyItemFinder is given, and that changes the Sfm and SyncAdd
                            // gates below.
                            if (fyItemFinder != null)
                                fyItemFinder.Invoke("正在添加第" + (++temp2) + "个费，共" + onlyNodeItemsCount + "个费。填入费率：" + item.Bl + "的" + item.Fzbt + "下的" + item.Gcmc + "工程项目数据到" + parent.BH);

                            FyItem _item = new FyItem
                            {
                                ID = null,
                                Name = XmResources.Gclx,
                                MC = item.Gcmc,
                                DW = "项",
                                Sl = "1",
                                Je = "0",
                                BL = item.Bl,
                                Fl = item.Bl,
                                Bz = "2",
                                IsGclx = findChildGclx ? true : false,
                                BH = findChildGclx ? "99" : null,
                                Gclmc = item.Gcmc,
                                Sfbxzh = "1",
                                Mode2 = item.Gcnr,
                                Sxjs = 0,
                                Jgdzjxs = "100",
                                Cdzj = "0",
                                Cdje = "0",
                                NzblUnit = "项",
                                NzblValue = item.Bl,
                                NzblFw = "100",
                                NzblType = "1",
                                NzblMax = "9999",
                                CrId = (int)RationSource.FeePlugin,
                                DataSource = (int)RationSource.EmbeddedOwn,
                                FillGz = 0,
                                Gbz = 0
                            };

                            // Sfm is set to 0 only while temp1 < 5 and temp2 < 12; otherwise it
                            // keeps the FyItem default.
                            if (QtxmXxTables != null && QtxmXxTables.Count > 0 && temp1 < 5 && temp2 < 12)
                            {
                                _item.Sfm = "0";
                            }

                            // Without mbid the item is added with Add and no gate. With mbid it
                            // goes in through SyncAdd, and only while temp1 < 5 and temp2 < 13;
                            // rows past that point are not added.
                            if (string.IsNullOrEmpty(mbid))
                                parent.FyItems.Add(_item);
                            else
                            {
                                if (QtxmXxTables != null && QtxmXxTables.Count > 0 && temp1 < 5 && temp2 < 13)
                                {
                                    parent.FyItems.SyncAdd(_item);
                                }
                            }
                        }
                    }
            }

            if (fyItemFinder != null)
            {
                fyItemFinder.Invoke("正在刷新表单......");
            }

            return needInsert;
        }

        /// <summary>
        /// Adds an Xmgc node with BH 99 under parent and looks it up again. It then adds under that
        /// node a node with BH 99, named by the TypeToSelectedFees entry for Gclx, and descends to
        /// its Gclx child with BH equal to mbid. Each step after the first relies on the previous
        /// lookup finding a node.
        /// </summary>
        private void OnlyFindParent(FyItem parent, string mbid)
        {
            parent.FyItems.Add(new FyItem
            {
                Name = XmResources.Xmgc,
                MC = XmResources.XmgcName,
                BH = "99",
                CrId = (int)RationSource.FeePlugin,
                DataSource = (int)RationSource.AnotherMbOwn,
                Gbz = 1,
                FillGz = 0,
                Gclmc = XmResources.XmgcName
            }
           );

            FyItem item = parent.FyItems.Find(x => x.Name == XmResources.Xmgc && x.BH == "99");

            item = item.FyItems.SyncAdd(new FyItem
            {
                Name = XmResources.TypeToSelectedFees[XmResources.Gclx].ToString(),
                MC = XmResources.TypeToSelectedFees[XmResources.Gclx].ToString(),
                BH = "99",
                CrId = (int)RationSource.FeePlugin,
                DataSource = (int)RationSource.AnotherMbOwn,
                Gbz = 1,
                FillGz = 0,
                Gclmc = XmResources.TypeToSelectedFees[XmResources.Gclx].ToString()
            }
            );

            item = item.FindItem(x => x.BH == "99" && x.Name == XmResources.TypeToSelectedFees[XmResources.Gclx].ToString());

            item = item.FindItem(x => x.BH == mbid && x.Name == XmResources.Gclx);

            // qds lists the mbid node's children whose BH is not 99, and the loop below takes its
            // removals from this list.
            var qds = from t in item.FyItems where t.BH != "99" select t;

            for (int i = 0; i < qds.Count(); i++)
            {
                item.FyItems.Remove(qds.ElementAt(i));
            }

            if (qds.Any())
                qds.ElementAt(0).Dispose();
        }

        // The column names of the template's head (QtxmXxMbHelper.LoadFromFile); null for a column
        // the template does not use.
        public string SfName { get; set; }
        public string BhName { get; set; }
        public string ZB3Name { get; set; }
        public string ZB4Name { get; set; }
        public string DlName { get; set; }
        public string XmmcName { get; set; }
        public string YsmcName { get; set; }

        /// <summary>
        /// 分组: the groups (SFZK) of the template's rows, in the order of their first row.
        /// </summary>
        public List<string> Group { get; set; } = new List<string>();

        /// <summary>
        /// 常用项目列表: the template's rows for the rate (QtxmXxDB.GetQtxmXxMb).
        /// </summary>
        public QtxmXxFyTables CYXXLB { get; set; } = new QtxmXxFyTables();
    }
}
