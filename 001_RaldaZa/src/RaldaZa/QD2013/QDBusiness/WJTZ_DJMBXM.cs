/*
 * Applies a unit-price template adjustment, in which each configured entry names a source resource
 * code plus the replacement code, name, spec and unit price to put in its place. DoExecWjtz first
 * walks every catalog's project tree and rewrites matching HL items in place. It then tags, for
 * each project item, the task memento, every HL item's memento and the project's HL table with the
 * WJTZ rule and its DJMB type, and adds a fee definition built from one shared WjtzFyItem.
 * LoadDataFile hands this object to a DjmbWjtzXmHandler. DjmbWjtzCfgItem is the plain record for
 * one entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Interface;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 单价模板--文件调整
    /// </summary>
    public class DjmbWjtzXm : WjtzXm
    {
        public DjmbWjtzXm()
        {
            // The list starts empty, so DoExecWjtz does nothing until entries are added; the
            // public setter can replace the list, and a null list would throw at the Count check.
            djmbWjtzCfgItems = new List<DjmbWjtzCfgItem>();
        }

        private List<DjmbWjtzCfgItem> djmbWjtzCfgItems;
        public List<DjmbWjtzCfgItem> DjmbWjtzCfgItems
        {
            get
            {
                return this.djmbWjtzCfgItems;
            }
            set
            {
                this.djmbWjtzCfgItems = value;
            }
        }

        /// <summary>
        /// 加载文件数据。
        /// </summary>
        public override void LoadDataFile()
        {
            // 1。读取该文件数据。
            WjtzXmHandler handler = new DjmbWjtzXmHandler();
            handler.LoadFile(this, ConstString.FIELD_TZ_NAME);
        }

        /// <summary>
        /// 执行调整。
        /// </summary>
        public override void DoExecWjtz()
        {
            // Returning here skips both phases, so no memento is tagged and no fee definition is
            // added when there is nothing to replace.
            if (djmbWjtzCfgItems.Count == 0)
                return;

            // 创建调整处理Action。
            Action<HLItem> funcHlAction = delegate(HLItem hl)
            {
                foreach (DjmbWjtzCfgItem item in djmbWjtzCfgItems)
                {
                    // Codes are compared after ToUpper, so c001 matches C001, and both codes must
                    // be non-null; because of the break, the first matching entry wins and later
                    // entries with the same SrcBh are ignored.
                    if (hl.BH.ToUpper().Equals(item.SrcBh.ToUpper()))
                    {
                        hl.SrcMc = item.SrcMc;
                        hl.SrcGg = item.SrcGg;

                        hl.RepBh = item.RepBh;
                        hl.RepMc = item.RepMc;
                        hl.RepGg = item.RepGg;
                        // The coefficient is reset to 1 rather than scaled, so running the
                        // adjustment again leaves a replaced item with the same values.
                        hl.Xs = 1;

                        hl.RepDj = item.RepDj;
                        break;
                    }
                }
            };
            // It is declared null before assignment so the anonymous delegate can refer to itself;
            // the recursion handles an XmItem's own HL items before it descends into each child
            // XmItem.
            Action<XmItem> funcXmAction = null;
            funcXmAction = delegate(XmItem xm)
            {
                // 替换xm下面定额子目的人材机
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
                // The project is looked up by the item's BiaozhunId, so project items that share
                // an id all update the same Project.
                Project project = wa.AllProjects[projItem.BiaozhunId];

                // 4。将参数信息保存到project对象中。
                WjtzFyItem item = new WjtzFyItem();

                item.DeRange = this.DeRange;
                item.HlRange = this.HlRange;
                // HlGcl is fixed at 1 and HlDj at a text label; only DeRange, HlRange and ZhongLei
                // come from this adjustment.
                item.HlGcl = "1";
                item.HlDj = "调整规则";
                item.ZhongLei = this.ZhongLei;

                IMemento hlMemento = ((IBisTask)project.Task).GetHlExecMemento();
                hlMemento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE, ConstString.FIELD_VALUE_WJTZ);
                hlMemento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE_TYPE, ConstString.FIELD_VALUE_WJTZ_DJMB);

                // 遍历该项目下面的所有定额子目，为该定额子目增加属性。
                Action<HLItem> hlAction = delegate(HLItem hl)
                {
                    IMemento memento = hl.Memento;
                    // 1。合价一个文件调整规则。即将人材机的规则，替换为WJTZ。
                    memento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE, ConstString.FIELD_VALUE_WJTZ);
                    memento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE_TYPE, ConstString.FIELD_VALUE_WJTZ_DJMB);

                    // 2。添加文件调整合价计算的参数。
                    project.Task.RequestSaveChildMemento(memento, item);
                };
                // Every HL item reached by TraversalHLItems gets the rule keys, not only the items
                // whose code was replaced above.
                project.TraversalHLItems(hlAction);

                // 人材机明细表。
                projItem.RequestSaveMemento(project.TempProjMemento);

                // 5。添加参数，到费用定义表执行下面的操作。
                FyDefine fyDefine = new FyDefine();
                fyDefine.Condition = item.GetConditionMemento();
                fyDefine.IsChanged = "true";
                fyDefine.Expression = ExecHLXSHelper.CfgTjXs(project, item);

                // 2015-01-23，采用econd_sgf(7)。替换掉sgf_cl_jx_price(7)，
                // 是因为Project_G2007.GLJ_8ZYJX执行时，对sgf_cl_jx_price的赋值太晚了。
                fyDefine.Expression = fyDefine.Expression.Replace(ConstString.FIELD_SGF_CL_JX_PRICE, "econd_sgf");
                // The category number is the same ZhongLei copied from this adjustment, and the
                // definition is written into the temporary project memento's fee section.
                fyDefine.GcgLbNum = item.ZhongLei;
                fyDefine.SaveToProjMemento(project.TempProjMemento.AttachFyInfo);

                // XM_HL_Table
                IMemento itemMemento = projItem.ProjectMemento.AttachGCXM.AttachHlTable;
                // The same rule and DJMB type pair is stored on the project memento's HL table, so
                // the task memento, each HL item and the table all hold matching values.
                itemMemento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE, ConstString.FIELD_VALUE_WJTZ);
                itemMemento.PutString(ConstString.FIELD_MANCHER_WJTZ_RULE_TYPE, ConstString.FIELD_VALUE_WJTZ_DJMB);
            }
        }
    }

    /// <summary>
    /// This is the record for one template entry; DoExecWjtz matches on SrcBh and copies SrcMc,
    /// SrcGg, RepBh, RepMc, RepGg and RepDj onto the HL item.
    /// </summary>
    public class DjmbWjtzCfgItem
    {
        // 定额范围
        private string m_deRange;
        public string DeRange
        {
            get
            {
                return m_deRange;
            }
            set
            {
                m_deRange = value;
            }
        }

        // 匹配的人材机编号
        private string m_srcBh;
        public string SrcBh
        {
            get
            {
                return m_srcBh;
            }
            set
            {
                m_srcBh = value;
            }
        }

        // 匹配的人材机名称。
        private string m_srcMc;
        public string SrcMc
        {
            get
            {
                return m_srcMc;
            }
            set
            {
                m_srcMc = value;
            }
        }

        // 匹配的人材机规格型号
        private string m_srcGg;
        public string SrcGg
        {
            get
            {
                return m_srcGg;
            }
            set
            {
                m_srcGg = value;
            }
        }

        /// <summary>
        /// 替换后的人材机编号。
        /// </summary>
        private string m_repBh;
        public string RepBh
        {
            get
            {
                return m_repBh;
            }
            set
            {
                m_repBh = value;
            }
        }

        /// <summary>
        /// 替换后的人材机名称。
        /// </summary>
        private string m_repMc;
        public string RepMc
        {
            get
            {
                return m_repMc;
            }
            set
            {
                m_repMc = value;
            }
        }

        /// <summary>
        /// 替换后的人材机规格。
        /// </summary>
        private string m_repGg;
        public string RepGg
        {
            get
            {
                return m_repGg;
            }
            set
            {
                m_repGg = value;
            }
        }

        /// <summary>
        /// 替换后的人材机单价。
        /// </summary>
        private double m_repDj;
        /// <summary>
        /// The value is copied straight to HLItem.RepDj as a double.
        /// </summary>
        public double RepDj
        {
            get
            {
                return m_repDj;
            }
            set
            {
                m_repDj = value;
            }
        }
    }
}
