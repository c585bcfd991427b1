/*
 * Dialog for a unit project node (Dwgc): its name, project type, cost template, price-information
 * file and machine-shift set. The constructor keeps the node and its Document, fills the template
 * list, and disables the project-type box when the node's summary-lock flag is true. Callers go
 * through the public properties: setters position the combo boxes by ID, and getters read the
 * current choice back. Picking a price-information file rewrites the node's template XML. The
 * first time, for a node without a ZJNodeID, it also picks a machine-shift entry by year and
 * records a region coefficient. Confirming in 查看 mode can then refill empty unit prices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.UnitProjectSettings;

namespace RaldaZa.QD2013
{
    public partial class DWGCConfigForm : Form
    {
        /// <summary>
        /// Null when the catalog node is not a Dwgc.
        /// </summary>
        private GcCatalog curDwgc;
        /// <summary>
        /// The constructor always overwrites this. Its own default argument is "查看", so that is the
        /// mode unless "建单" is passed explicitly.
        /// </summary>
        private string _Action = "建单"; //查看，建单
        private string _oldRationValue;
        private string _mbkName;
        private string _oldTemplate;
        private string _oldMachineSet;
        private string _oldName;
        /// <summary>
        /// Price-information index the OK handler last acted on. It starts at 0, so the first OK
        /// with any non-zero selection is treated as a change.
        /// </summary>
        private long _lastXxjIndex;
        private long _oldJxtbIndex;

        public DWGCConfigForm(GcCatalog gcCatalog,string action="查看")
        {
            InitializeComponent();
            curDwgc = gcCatalog as Dwgc;
            _Action = action;
            // Must be set before LoadTemplates, which reads Doc for both the templates and the
            // pricing file.
            this.Doc = gcCatalog.Document;
            LoadTemplates();

            //查看的时候信息价匹配不可用
            cboXXJ.Enabled = _Action != "查看";
            //检查局部汇总是否锁定
            string str = curDwgc == null ? string.Empty : (curDwgc.JBXXValues.ContainsKey("局部汇总锁定") ? curDwgc.JBXXValues["局部汇总锁定"].ToString() : string.Empty);
            // Locked only when the stored text parses as a boolean true. "True" or "true" lock the
            // box; an empty string or "1" leaves it editable.
            bool locked = bool.TryParse(str, out locked) && locked;
            if (locked)
            {
                string msg = string.Format("该单位工程下局部汇总已锁定，项目类型不可修改。\r\n如需修改请先解锁该单位的所有局部汇总，方可修改项目类型。");
                MessageBox.Show(msg,"提示");
                cboRations.Enabled = false;
            }
        }

        private void OpenXxjAndMachineEnable()
        {
            // Both flags default to true when the global attribute is absent.
            bool xxjEnable = GlobalParameters.getNodeAttribute("xxjEnable", true);
            bool machineSetEnable = GlobalParameters.getNodeAttribute("machineSetEnable", true);
            this.cboXXJ.Enabled = xxjEnable;
            this.cbxMachineSet.Enabled = machineSetEnable;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string MC
        {
            get
            {
                return this.edtMC.Text;
            }
            set
            {
                this.edtMC.Text = value;
            }
        }
        /// <summary>
        /// 工程类型
        /// </summary>
        public string Ration
        {
            get
            {
                // Returns the ID last passed to the setter, which is kept in Tag. Choosing another
                // entry in cboRations does not change this value.
                return this.cboRations.Tag as string;
            }
            set
            {
                this.cboRations.Tag = value;
                // The setter shows the ration's display text and its category, so the ID must
                // resolve to a ration node.
                RationNode node = ParamManagement.getRation(value);
                this.cboRations.SelectedItem = node.text;
                this.edtRationType.Text = node.categoryValue;
            }
        }
        //当取费方式与工程性质不符时，会弹出警告弹框，要求选择原来的方式或者修改后的方式。
        //记录操作存在OldRationValue里面
        private string OldRationValue
        {
            get
            {
                return this._oldRationValue;
            }
            set
            {
                this._oldRationValue = value;
            }
        }
        //记录模板库即模板来源
        public string MBKName
        {
            get
            {
                return this._mbkName;
            }
            set
            {
                this._mbkName = value;
                // Writes the same Tag slot that MBKID reads, so whichever of MBKName and MBKID is
                // set last decides what MBKID returns.
                this.cboZJMB.Tag = value;
            }
        }
        //记录模板库即模板来源
        public string MBKID
        {
            get
            {
                return this.cboZJMB.Tag as string;                
            }
            set
            {
                this.cboZJMB.Tag = value;
                TemplateCenter.TemplateInfoItem curModel = null;
                // The loop keeps the last template whose Path equals the value. With no match,
                // SelectedItem is set to null.
                for (int i = 0; i < cboZJMB.Items.Count; i++)
                {
                    var m = (TemplateCenter.TemplateInfoItem)(cboZJMB.Items[i]);
                    if (m.Path == value)
                    {
                        curModel = m;
                    }
                }
                this.cboZJMB.SelectedItem = curModel;

            }
        }
        //信息价选择
        public long XXJBH
        {
            get
            {
                var curItem = (XxjFileItem)cboXXJ.SelectedItem;
                // 0 stands for no selection; JXTBBH follows the same rule.
                return curItem == null ? 0 : curItem.XxjIndex;
            }
            set
            {
                LoadXXJ(value);
            }
        }
        //机械台班选择
        public long JXTBBH
        {
            get
            {
                var curItem = (JxtbFileItem)cbxMachineSet.SelectedItem;
                return curItem == null ? 0 : curItem.JXTBIndex;
            }
            set
            {
                LoadJxtb(value);
            }
        }

        private Document Doc
        {
            set;
            get;
        }

        #region 为给定的单位工程新建一个单位工程目录节点.
        /// <summary>
        /// Takes the document's default ration, uses the parent's LocationId as the template index
        /// and records the parent's name as ZJNodeName.
        /// </summary>
        public static Dwgc GetNewDwgc(Dxgc dxgc)
        {
            Dwgc dwgc = new Dwgc();
            dwgc.RationIndex = dxgc.Document.PricingFile.DefaultRation.ID;
            dwgc.TemplateIndex = dxgc.LocationId;
            dwgc.ZJNodeName = dxgc.NodeName;
            dwgc.NodeName = "新单位工程";
            return dwgc;
        }
        #endregion

        #region 窗体初始
        private void LoadXXJ(long xxjIndex)
        {
            // Looks the index up in every known price-information file. An unknown index yields
            // null.
            XxjFileItem item = XxjFileClass.AllInfos().FirstOrDefault(x => x.XxjIndex == xxjIndex);
            cboXXJ.SelectedItem = item;
        }

        private void LoadJxtb(long jxtbIndex)
        {
            JxtbFileItem item =JxtbFileClass.AllInfos().FirstOrDefault(x => x.JXTBIndex == jxtbIndex);
            cbxMachineSet.SelectedItem = item;
        }

        private void LoadTemplates()
        {
            // Clearing first means nothing is selected after the refill, so the check at the end
            // always picks the first template. MBKID can move the selection afterwards.
            this.cboZJMB.Items.Clear();
            //使用局部模板以继承表间顺序
            var GLTemplates = TemplateCenter.TemplateDataUtils.GetTemplate_GL(Doc);
            foreach (TemplateCenter.TemplateInfoItem item in GLTemplates)
            {
                this.cboZJMB.Items.Add(item);
            }

            SortedDictionary<string, List<RationItem>> Rations = Doc.PricingFile.Rations;//取工程全部的费用信息
            // A RationIndex of 0 means the document's default ration. Otherwise every ration group
            // is searched by ID, and with no match the tax mode falls back to "一般计税".
            RationItem rationItem = this.curDwgc.RationIndex == 0 ? Doc.PricingFile.DefaultRation
                                 : Rations.SelectMany(q => q.Value).FirstOrDefault(x => x.ID == this.curDwgc.RationIndex);
            string payTaxMode = string.Empty;
            if (rationItem != null)
            {
                payTaxMode = rationItem.PayTaxMode;
            }
            else
            {
                payTaxMode = "一般计税";
            }
            this.txtPayTaxMode.Text = payTaxMode;

            if (this.cboZJMB.SelectedItem == null)
            {
                this.cboZJMB.SelectedIndex = 0;
            }
        } 
        #endregion

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this._Action == "查看" && cboXXJ.Enabled == true)
            {
                // _lastXxjIndex is updated before the prompt, so pressing OK again with the same
                // file does not ask twice.
                if (this._lastXxjIndex != this.XXJBH)
                {
                    this._lastXxjIndex = this.XXJBH;
                    FetchKxdjCostAna fetchKxdjCostAna = new FetchKxdjCostAna(curDwgc);
                    // The question is asked only when at least one empty unit price exists for
                    // this node.
                    int count = fetchKxdjCostAna.GetKxdjCount();
                    if (count > 0)
                    {
                        DialogResult dialogResu = MessageBox.Show("是否按当前选择的信息价，更新" + count + "个空项单价？", "提示", MessageBoxButtons.YesNo);
                        if (dialogResu == DialogResult.Yes)
                        {
                            fetchKxdjCostAna.UpdateKxdjCostList();
                        }
                    }
                }
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        //当用户选择了不匹配当前价格类型的费用文件，提示用户选择
        private void cboRations_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboRations_SelectedIndexChanged2(sender, e);
        }
        private void cboRations_SelectedIndexChanged2(object sender, EventArgs e)
        {
            var jjlx = this.cboRations.Text.Trim();
            string oldRationValue = this.OldRationValue;//之前的价格类型
            string dialogMsg = string.Empty;
            // Skipped on the first selection, when no old value is stored, and when the text has
            // not changed.
            if (oldRationValue != string.Empty && oldRationValue != null && oldRationValue != jjlx)
            {
                //处理只有原价格类型、修改后的价格类型同时匹配的工程性质的费用文件时不提示        
                DialogResult dialogResu;
                SortedDictionary<string, List<RationItem>> Rations = this.Doc.PricingFile.Rations;
                List<string> costTypes = Rations.Values.SelectMany(x => x.Select(y => y.FeeType)).Distinct().ToList();
                // Matching is by substring against every distinct FeeType. With fee types {"建筑"},
                // "建筑工程" matches, while "市政工程" does not and triggers the prompt.
                bool oldContained = costTypes.Any(cost => oldRationValue.Contains(cost));
                bool newContained = costTypes.Any(cost => jjlx.Contains(cost));
                //如果两个中至少有一个不是匹配当前工程的类型，就提示
                if (oldContained != true || newContained != true)
                {
                    dialogMsg = "请选择费用文件:\r\n" + "[是] 切换成-[" + jjlx + "]-\r\n";
                    dialogMsg += "[否] 保留原来的费用-[" + oldRationValue + "]-项目类型。";

                    //1当前为批量编辑时
                    if (EngGeneralArg.Utilities.IsBatchEdit(Doc) == true)
                    {
                        dialogResu = MessageBox.Show(this, "当前表格为批量编辑方式下调用。\r\n" + dialogMsg, "提示！", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                    //2当为其它时
                    else
                    {
                        dialogResu = MessageBox.Show(this, dialogMsg, "提示！", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                    // Reverting the combo raises this handler again. On that nested call the text
                    // equals the stored old value, so no second prompt appears.
                    if (dialogResu == DialogResult.No)
                    {
                        //用户选择取消切换，则还使用原值。
                        this.cboRations.SelectedItem = oldRationValue;
                    }
                }
            }
            // Stored after any revert, so it holds what the combo actually shows.
            this.OldRationValue = this.cboRations.Text.Trim();//保存价格类型的名称
        }

        private void edtMC_TextChanged(object sender, EventArgs e)
        {
        }

        private void cboXXJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            JxtbFileItem jxtbItem = (JxtbFileItem)this.cbxMachineSet.SelectedItem;
            long jxtbIndex = jxtbItem == null ? 0 : jxtbItem.JXTBIndex;

            XxjFileItem xxjItem = cboXXJ.SelectedItem as XxjFileItem;
            long xxjIndex = xxjItem == null ? 0 : xxjItem.XxjIndex;
            if (xxjItem != null)
            {
                if (string.IsNullOrWhiteSpace(this.curDwgc.ZJNodeID))
                {
                    XmlDocument restoreAttrDoc = Doc.ProjectFileName.IriRestoreCostAttribute;
                    XmlNode newNode = ProjectTemplateNode.RefreshProjectXMLToCaCheNodeTree(ref restoreAttrDoc, xxjIndex);
                    Doc.ProjectFileName.IriRestoreCostAttribute = restoreAttrDoc;
                    this.curDwgc.ZJNodeID = newNode.Attributes["id"].Value;
                    List<JxtbFileItem> avail = JxtbFileClass.LocationJxtb(this.curDwgc);
                    // Candidate years up to the current year, newest first.
                    var recent = avail.Where(m => m.Year <= DateTime.Now.Year).OrderByDescending(m => m.Year).ToList();
                    // The first four digits of the node's stored machine-shift number are read as
                    // a year: 20230001 gives 2023. The number needs at least four digits.
                    int yearNum = Convert.ToInt32(this.curDwgc.JXTBBH.ToString().Remove(4));

                    if (jxtbItem == null && avail.Any(m => m.Year == yearNum))
                    {
                        // Unless yearNum is the current year, this takes the nearest later year up
                        // to the current year, and yearNum's own entry only when there is no later
                        // one. recent is newest first, so LastOrDefault over the later years finds
                        // the closest one.
                        jxtbIndex = yearNum == DateTime.Now.Year ? avail.FirstOrDefault(m => m.Year == yearNum).JXTBIndex : (recent.LastOrDefault(m => m.Year > yearNum) ?? avail.FirstOrDefault(m => m.Year == yearNum)).JXTBIndex;
                    }
                    // Fallback by bid-opening year, used when no index was found and the stored
                    // opening date is numeric and not in the future. Candidates share its decade,
                    // or have a decade of the same parity and a year no earlier. For 2016 that
                    // means 2010–2019 and 2030s years, but not 2020s. An exact year wins.
                    // Otherwise the first candidate is used if the target is earlier than it, else
                    // the last one.
                    if (jxtbIndex == 0 && TextUtility.IsInt64(curDwgc.ProjectInfoItem("开标时间")) && TextUtility.GetDateTime(curDwgc.ProjectInfoItem("开标时间")).Year <= DateTime.Now.Year)
                    {
                        int biddingYear = TextUtility.GetDateTime(curDwgc.ProjectInfoItem("开标时间")).Year;
                        var biddingEnableItems = avail.Where(m => Convert.ToInt32(Math.Floor(m.Year / 10d)) == Convert.ToInt32(Math.Floor(biddingYear / 10d)) || Convert.ToInt32(Math.Floor(m.Year / 10d)) % 2 == Convert.ToInt32(Math.Floor(biddingYear / 10d)) % 2 && m.Year >= biddingYear).ToList();
                        if (biddingEnableItems.Count <= 0)
                        {
                            jxtbIndex = 0;
                        }
                        else if (biddingEnableItems.Any(m => m.Year == biddingYear))
                        {
                            jxtbIndex = biddingEnableItems.FirstOrDefault(m => m.Year == biddingYear).JXTBIndex;
                        }
                        else
                        {
                            jxtbIndex = biddingYear < biddingEnableItems.FirstOrDefault().Year ? biddingEnableItems.FirstOrDefault().JXTBIndex : biddingEnableItems.LastOrDefault().JXTBIndex;
                        }
                    }
                    // Last fallback, using the same decade rule on the year before "年" in the
                    // file's PubDate. "2021年6月" gives 2021. PubDate must contain "年".
                    if (jxtbIndex == 0)
                    {
                        string xxjyear = xxjItem.PubDate.Substring(0, xxjItem.PubDate.IndexOf("年"));
                        if (xxjyear != null && TextUtility.IsInt64(xxjyear))
                        {
                            int yearTime = Convert.ToInt32(xxjyear);
                            var availableItems = avail.Where(m => Convert.ToInt32(Math.Floor(m.Year / 10d)) == Convert.ToInt32(Math.Floor(yearTime / 10d)) || Convert.ToInt32(Math.Floor(m.Year / 10d)) % 2 == Convert.ToInt32(Math.Floor(yearTime / 10d)) % 2 && m.Year >= yearTime).ToList();
                            if (availableItems.Count <= 0)
                            {
                                jxtbIndex = 0;
                            }
                            else if (availableItems.Any(m => m.Year == yearTime))
                            {
                                jxtbIndex = availableItems.FirstOrDefault(m => m.Year == yearTime).JXTBIndex;
                            }
                            else
                            {
                                jxtbIndex = yearTime < availableItems.FirstOrDefault().Year ? availableItems.FirstOrDefault().JXTBIndex : availableItems.LastOrDefault().JXTBIndex;
                            }
                        }
                    }
                    int yearNumUpdate = Convert.ToInt32(this.curDwgc.JXTBBH.ToString().Remove(4));
                    // When xxjNoData holds for the chosen index, for the node's year and for the
                    // oldest recent year, and the node's year is newer than any recent one, the
                    // newest recent entry is used.
                    if (FileUtils.xxjNoData(jxtbItem, avail, jxtbIndex) && FileUtils.xxjNoData(jxtbItem, avail, yearNumUpdate) && yearNumUpdate > recent.FirstOrDefault().Year && FileUtils.xxjNoData(jxtbItem, avail, recent.LastOrDefault().Year))
                    {
                        jxtbIndex = recent.FirstOrDefault().JXTBIndex;
                    }
                    //取物价水平报告书中的第一个区域取费系数
                    MaterialCostUtils materialCostUtils = new MaterialCostUtils();
                    // Takes the region ID of the first price entry. 0 and -1 count as no region,
                    // and the stored coefficient ID becomes 0.
                    if (materialCostUtils.GetPricesList(jxtbIndex, jxtbItem) != null && materialCostUtils.GetPricesList(jxtbIndex, jxtbItem)[0].RegionID != 0 && materialCostUtils.GetPricesList(jxtbIndex, jxtbItem)[0].RegionID != -1)
                    {
                        curDwgc.SetPrecostValue("地区系数id", (materialCostUtils.GetPricesList(jxtbIndex, jxtbItem))[0].RegionID);
                    }
                    else
                    { 
                        curDwgc.SetPrecostValue("地区系数id", 0);
                    }

                    // With no index found, the previously selected machine set is kept. Re-reading
                    // the selection keeps jxtbIndex equal to what the combo shows.
                    LoadJxtb(jxtbIndex == 0 && jxtbItem != null ? jxtbItem.JXTBIndex : jxtbIndex);
                    jxtbItem = (JxtbFileItem)this.cbxMachineSet.SelectedItem;
                    jxtbIndex = jxtbItem == null ? 0 : jxtbItem.JXTBIndex;
                }
                // Runs for every non-null pick, not only the first. The node's template XML is
                // replaced from the chosen file, and placementMachines is reset to null.
                XmlDocument pXmlSrcDoc = TextUtility.StringToXml(xxjItem.ZJXMLStr);
                XmlNode newXxjCache = ProjectTemplateNode.SelectItemFromProjectXML(ref pXmlSrcDoc);
                curDwgc.ProjectTemplateXml = newXxjCache.OuterXml;
                curDwgc.placementMachines = null;

            }
        }

        private void LoacationJxtb()
        {
            // Refills the machine-shift list with the entries LocationJxtb returns for this node.
            this.cbxMachineSet.Items.Clear();
            var jxtbs = JxtbFileClass.LocationJxtb(this.curDwgc);
            foreach (JxtbFileItem item in jxtbs)
            {
                this.cbxMachineSet.Items.Add(item);
            }

        }
    }
}
