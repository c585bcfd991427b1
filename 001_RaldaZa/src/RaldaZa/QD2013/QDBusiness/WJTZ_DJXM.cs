/*
 * Applies a unit-price coefficient adjustment, in which each configured entry lists resource codes
 * and quota codes, and any HL item matching either list has its Xs multiplied by the entry's
 * coefficient. DoExecWjtz scales matching items across every catalog's project tree first. It then
 * tags, for each project item, the task memento, each item visited by TraversalRemovedHLItems and
 * the project's HL table with the WJTZ rule and its DJXS type, and adds a fee definition built
 * from one shared WjtzFyItem. Nothing happens while the entry list is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Interface;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 单价系数--文件调整
    /// </summary>
    public class DjWjtzXm : WjtzXm
    {
        private List<DJWjtzCfgItem> dJWjtzCfgItems;
        public DjWjtzXm()
        {
            dJWjtzCfgItems = new List<DJWjtzCfgItem>();
        }

        /// <summary>
        /// The list has no setter, so callers fill it in place and it cannot become null through
        /// this class.
        /// </summary>
        public List<DJWjtzCfgItem> DJWjtzCfgItems
        {
            get
            {
                return this.dJWjtzCfgItems;
            }
        }

        /// <summary>
        /// 加载文件数据。
        /// </summary>
        public override void LoadDataFile()
        {
            // 1。读取该文件数据。
            WjtzXmHandler handler = new DjWjtzXmHandler();
            handler.LoadFile(this, ConstString.FIELD_DJ_TZ_NAME);
        }

        /// <summary>
        /// 执行调整。
        /// </summary>
        public override void DoExecWjtz()
        {
            // An empty list skips both the scaling and all of the memento tagging.
            if (dJWjtzCfgItems.Count == 0)
                return;

            // 创建调整处理Action。
            Action<HLItem> funcHlAction = delegate(HLItem hl)
            {
                foreach (DJWjtzCfgItem item in dJWjtzCfgItems)
                {
                    // HlBh is tested before DeBh, and the first matching entry wins; for example,
                    // if entries with Xs 1.1 and 0.9 both match, only 1.1 is applied.
                    if (item.ContainHl(hl.BH) || item.ContainDe(hl.DEBH))
                    {
                        // The coefficient multiplies the current value, so each run compounds:
                        // starting from 1 with Xs 1.1 gives 1.1, and a second run gives 1.21.
                        hl.Xs *= item.Xs;
                        break;
                    }
                }
            };
            // It is null first so the delegate can call itself, and the recursion handles an
            // XmItem's HL items before its children.
            Action<XmItem> funcXmAction = null;
            funcXmAction = delegate(XmItem xm)
            {
                // 调整xm下面定额子目的人材机
                foreach (HLItem hl in xm.HlCollection)
                {
                    funcHlAction(hl);
                }
                foreach (XmItem childxm in xm.XmItems)
                {
                    funcXmAction(childxm);
                }
            };

            // 遍历所有项目进行调整。
            WorkArea wa = WorkArea.Instance;
            Action<GcCatalog> action = delegate(GcCatalog catalog)
            {
                funcXmAction(catalog.XmItem);
            };
            wa.TraversalCatalog(action);	

            // 将调整后的规则，设置到ItemCfgExpHelper对象中。
            foreach (KeyValuePair<string, ProjectItem> kvPair in wa.ProjectItems)
            {
                ProjectItem projItem = kvPair.Value;
                Project project = wa.AllProjects[projItem.BiaozhunId];

                // 1。将参数信息保存到project对象中。
                WjtzFyItem item = new WjtzFyItem();

                item.DeRange = this.DeRange;
                item.HlRange = this.HlRange;
                item.HlGcl = "1";
                // Only this HlDj label and the DJXS type value differ from the template
                // adjustment; the other fields are set the same way.
                item.HlDj = "调整系数";
                item.ZhongLei = this.ZhongLei;

                IMemento hlMemento = ((IBisTask)project.Task).GetHlExecMemento();
                hlMemento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE, ConstString.FIELD_VALUE_WJTZ);
                hlMemento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE_TYPE, ConstString.FIELD_VALUE_WJTZ_DJXS);

                // 遍历该项目下面的所有定额子目，为该定额子目增加属性。
                Action<HLItem> hlAction = delegate(HLItem hl)
                {
                    IMemento memento = hl.Memento;
                    // 1。合价一个文件调整规则。即将人材机的规则，替换为WJTZ。
                    memento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE, ConstString.FIELD_VALUE_WJTZ);
                    memento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE_TYPE, ConstString.FIELD_VALUE_WJTZ_DJXS);

                    // 2。添加文件调整合价计算的参数。
                    project.Task.RequestSaveChildMemento(memento, item);
                };
                // The items tagged here are the ones supplied by TraversalRemovedHLItems, and each
                // gets the DJXS type.
                project.TraversalRemovedHLItems(hlAction);

                // 人材机明细表。
                projItem.RequestSaveMemento(project.TempProjMemento);

                // 3。添加参数，到费用定义表执行下面的操作。
                FyDefine fyDefine = new FyDefine();
                fyDefine.Condition = item.GetConditionMemento();
                fyDefine.IsChanged = "true";
                fyDefine.Expression = ExecHLXSHelper.CfgTjXs(project, item);

                // 2015-01-23，采用econd_sgf(7)。替换掉sgf_cl_jx_price(7)，
                // 是因为Project_G2007.GLJ_8ZYJX执行时，对sgf_cl_jx_price的赋值太晚了。
                fyDefine.Expression = fyDefine.Expression.Replace(ConstString.FIELD_SGF_CL_JX_PRICE, "econd_sgf");
                fyDefine.GcgLbNum = item.ZhongLei;
                fyDefine.SaveToProjMemento(project.TempProjMemento.AttachFyInfo);

                // XM_HL_Table
                IMemento itemMemento = projItem.ProjectMemento.AttachGCXM.AttachHlTable;
                // The HL table receives the same rule and DJXS type as the task memento and the
                // tagged items.
                itemMemento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE, ConstString.FIELD_VALUE_WJTZ);
                itemMemento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE_TYPE, ConstString.FIELD_VALUE_WJTZ_DJXS);
            }
        }
    }

    /// <summary>
    /// This is one coefficient entry, where DeBh and HlBh each hold code lists separated by '#',
    /// and Xs is the multiplier applied on a match.
    /// </summary>
    public class DJWjtzCfgItem
    {
        /// <summary>
        /// 定额编号。
        /// </summary>
        private string m_deBh;
        public string DeBh
        {
            get
            {
                return m_deBh;
            }
            set
            {
                m_deBh = value;
            }
        }

        /// <summary>
        /// 定额的人材机编号。
        /// </summary>
        private string m_hlBh;
        public string HlBh
        {
            get { return m_hlBh; }
            set { m_hlBh = value; }
        }

        /// <summary>
        /// 判断符合定额编号。
        /// </summary>
        /// <param name="bh">定额编号。</param>
        /// <returns>匹配定额编号返回真。否则返回假。</returns>
        public bool ContainDe(string bh)
        {
            // A null or empty list matches nothing, so an entry that only sets HlBh is matched
            // through ContainHl alone.
            if (string.IsNullOrEmpty(m_deBh))
                return false;

            // 例如。A1_1_#_1#
            string[] items = m_deBh.ToUpper().Split('#');
            for (int i = 0; i < items.Length; ++i)
            {
                string curTzBh = StringArrayTool.TrimStr(items[i]);
                if (curTzBh.Equals(bh.ToUpper()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 判断符合人材机编号。
        /// </summary>
        /// <param name="bh">人材机编号。</param>
        /// <returns>匹配人材机编号返回真。否则返回假。</returns>
        public bool ContainHl(string bh)
        {
            if (string.IsNullOrEmpty(m_hlBh))
                return false;

            // 例如。004037
            string[] items = m_hlBh.ToUpper().Split('#');
            for (int i = 0; i < items.Length; ++i)
            {
                string curTzBh = StringArrayTool.TrimStr(items[i]);
                if (curTzBh.Equals(bh.ToUpper()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 系数。
        /// </summary>
        private double m_xs;
        /// <summary>
        /// Because Xs is used as a multiplier, a value of 1 leaves an item's Xs unchanged and 0
        /// sets it to zero.
        /// </summary>
        public double Xs
        {
            get
            {
                return m_xs;
            }
            set
            {
                m_xs = value;
            }
        }
    }
}
