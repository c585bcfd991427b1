/*
 * User control for picking a project template. InitData turns the configured filter rules into
 * radio buttons ("single") or check boxes in the left panel. Toggling a button edits
 * ProjectModuleFilters, keyed by button name with the button text as value, and RefreshData then
 * re-checks the buttons and refills the right-hand list box from the template database and the
 * prjTemplate text files. Double-clicking a list entry sets SelectModule, which
 * GetSelectModulePath reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.AppUtils;
using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.Plugins.DataLayer;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.TemplateCenter;

namespace RaldaZa.QD2013.WorkSpace.Controls
{
    public class ProjectModuleSelection : UserControl
    {
        private TemplateInfoItem _selectModule = null; //选择模版文件名
        private CataModuleConfig _CataModuleConfig; //白名单对象
        /// <summary>
        /// Written by RefreshData: false when the list box was filled, true otherwise.
        /// </summary>
        private bool _allInRationDir = true; //最近使用模版目录下模版全在里面//所有模版项都在定额白名单里

        /// <summary>
        /// Maps a button name to its prefixed text. The key "tempName" is never mapped back to a
        /// button.
        /// </summary>
        private Dictionary<string, string> _filters;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ListBox lbModuleItem;
        private System.Windows.Forms.SplitContainer splitContainer1;


        public ProjectModuleSelection()
        {
            InitializeComponent();
            this._filters = new Dictionary<string, string>();

            this.lbModuleItem.DoubleClick += this.lbModuleItem_DoubleClick;
        }


        /// <summary>
        /// 项目使用的模板文件
        /// </summary>
        public TemplateInfoItem SelectModule
        {
            get { return this._selectModule; }
            set { this._selectModule = value; }
        } //选择模版文件名

        private CataModuleConfig CataModuleConfig
        {
            get { return this._CataModuleConfig; }
            set { this._CataModuleConfig = value; }
        } //白名单对象

        public bool AllInRationDirectory
        {
            get { return this._allInRationDir; }
            set { this._allInRationDir = value; }
        } //最近使用模版目录下模版全在里面//所有模版项都在定额白名单里

        public int PreferHeight
        {
            // Eight list rows; with the designer item height of 12 this is 96.
            get { return this.lbModuleItem.ItemHeight*8; }
        }

        public void ResetSize(Size size)
        {
            this.Size = size;
            // The panel is the new width minus 63, so 598 gives 535.
            this.flowLayoutPanel1.Width = size.Width - 30*2 - 3;
        }

        public Dictionary<string, string> ProjectModuleFilters
        {
            get { return this._filters; }
            set { this._filters = value; }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            this.LoadData();
        }

        private void LoadData()
        {
            var fm = ConfigurationUtil.GetFilterRules();
            foreach (var f in fm)
            {
                // "single" rules become radio buttons; any other flag gives a check box.
                // RefreshData runs once after all buttons are added.
                if (f.RetModeFlag == "single")
                { //单件
                    this.AddRadioBtnToFlowPanel(f);
                }
                else
                { //项目
                    this.AddCheckBtnToFlowPanel(f);
                }
            }

            this.RestoreToDefaultSelection();
        }

        private void AddRadioBtnToFlowPanel(FilterRule filter)
        {
            if (filter == null)
            {
                return;
            }
            RadioButton rb = new RadioButton();
            rb.Name = filter.Name;
            rb.Text = filter.Alias;
            // The prefixed text is what goes into the filters dictionary, and GetFilterDatas
            // compares it with a filter's Value.
            if (filter.AliasFlag == "srl")
            {
                rb.Text = @"子目类别・" + rb.Text;
            }
            else
            {
                rb.Text = @"模板类别・" + rb.Text;
            }
            rb.CheckedChanged += this.rb_CheckedChanged;
            this.flowLayoutPanel1.Controls.Add(rb);
        }

        private void AddCheckBtnToFlowPanel(FilterRule filter)
        {
            if (filter == null)
            {
                return;
            }
            CheckBox cb = new CheckBox();
            cb.Name = filter.Name;
            cb.Text = filter.Alias;
            if (filter.AliasFlag == "srl")
            {
                cb.Text = @"子目类别・" + cb.Text;
            }
            else
            {
                cb.Text = @"模板类别・" + cb.Text;
            }
            cb.CheckedChanged += this.cb_CheckedChanged;
            this.flowLayoutPanel1.Controls.Add(cb);
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // Only the button that became checked writes its key. Unchecking a radio removes its
            // entry from the filters.
            if (rb == null || rb.Checked == false)
            {
                if (rb != null) this.ProjectModuleFilters.Remove(rb.Name);
                return;
            }

            // Radios in the same panel uncheck each other, so both handlers run: the old radio's
            // key is removed and the new one is written and refreshed.
            this.ProjectModuleFilters[rb.Name] = rb.Text;
            this.RefreshData();
        }

        /// <summary>
        /// A check box refreshes on both checking and unchecking.
        /// </summary>
        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb == null || cb.Checked == false)
            {
                this.ProjectModuleFilters.Remove(cb.Name);
            }
            else
            {
                this.ProjectModuleFilters[cb.Name] = cb.Text;
            }
            this.RefreshData();
        }

        /// <summary>
        /// If the key is present and toDefault is true, the entry is removed, a check box of that
        /// name is unchecked (which refreshes again through its handler), and the list is
        /// refreshed. In any other case, including toDefault with an absent key, the value is
        /// stored and the list refreshed.
        /// </summary>
        public void UpdateFilters(string key, string value, bool toDefault = false)
        {
            if (this.ProjectModuleFilters == null)
            {
                return;
            }

            if (this.ProjectModuleFilters.ContainsKey(key) && toDefault)
            {
                this.ProjectModuleFilters.Remove(key);
                var fp = this.flowLayoutPanel1.Controls;
                var cb = fp[key] as CheckBox;
                if (cb != null)
                {
                    cb.Checked = false;
                }
                this.RestoreToDefaultSelection();
                return;
            }
            this.ProjectModuleFilters[key] = value;
            this.RefreshData();
        }

        /// <summary>
        /// 回复到没用下拉框的界面状态
        /// </summary>
        private void RestoreToDefaultSelection()
        {
            this.RefreshData();
        }

        public void RefreshData()
        {
            this.lbModuleItem.Items.Clear();
            var filters = this.ProjectModuleFilters;
            // Iterates a copy, because setting Checked fires handlers that add to or remove from
            // the dictionary while the loop runs.
            foreach (var kvp in filters.ToList())
            {
                if (kvp.Key == "tempName")
                {
                    continue;
                }
                var cbs = this.flowLayoutPanel1.Controls;
                RadioButton rbs = cbs[kvp.Key] as RadioButton;
                if (rbs != null)
                {
                    rbs.Checked = true;
                }
                else
                {
                    CheckBox cb = cbs[kvp.Key] as CheckBox;
                    if (cb != null)
                    {
                        cb.Checked = true;
                    }
                }
            }
            var f = this.GetFilterDatas();
            List<string> ret = new List<string>();
            var pat = Path.Combine(ConfigurationUtil.FdDocsPath, "prjTemplate");
            // Uses the first template that is either "DefaultModule" or has a
            // prjTemplate\<name>.txt file. Each line keeps the text after its first '-', so
            // "01-住宅" gives "住宅", and a line without '-' is kept whole.
            foreach (var temp in f ?? new List<TemplateInfoItem>())
            {
                var fName = temp.Name + ".txt";
                var filePath = Path.Combine(pat, fName);
                //选择的模版没有设置，默认使用空白表
                if (temp.Name == "DefaultModule")
                {
                    ret.Add(TemplateConfig.DefaultModule);
                    break;
                }
                if (File.Exists(filePath))
                {
                    var lines = File.ReadAllLines(filePath);
                    ret = lines.Select(l => l.Substring(l.IndexOf("-") + 1, l.Length - l.IndexOf("-") - 1)).ToList();
                    break;
                }
            }
            var fileRet = ret.Select(p => Path.Combine(ConfigurationUtil.FdDocsPath, @"projTemplate", p));
            var outlayRet = fileRet.Where(p => true);
            var flag = this._CataModuleConfig == null || this.AllModuleInRationDir(Path.GetDirectoryName(this._CataModuleConfig.FilePath));
            var outList = outlayRet as IList<string> ?? outlayRet.ToList();
            // The list is filled only when a config object exists and there are entries or not all
            // modules lie in the ration folder.
            if (this._CataModuleConfig != null && (outList.Count > 0 || !flag))
            {
                this._allInRationDir = false;
                foreach (var ss in outList)
                {
                    this.lbModuleItem.Items.Add(Path.GetFileNameWithoutExtension(ss));
                }
            }
            else
            {
                this._allInRationDir = true;
            }
        }

        /// <summary>
        /// Returns null if the template database fails to open. The matched modules are sorted by
        /// an "odr" rule built from ConfigurationUtil.Right and Left around "AliasFlag" and "odr",
        /// and the connection is closed before returning.
        /// </summary>
        public List<TemplateInfoItem> GetFilterDatas()
        {
            var filters = this.ProjectModuleFilters;
            IDbConnection fmConn = null;
            ModuleInfoDao fmDao = null;
            try
            {
                fmConn = MtDataFactory.ConnectDataBase(ConfigurationUtil.TemplateDbPath);
                fmDao = new ModuleInfoDao(fmConn);
            }
            catch (RaldaZa.QD2013.Plugins.DataLayer.Exceptions.DatabaseLoadFailedException)
            {
                return null;
            }

            var ret =
                fmDao.GetAll(
                    filter => filters.ContainsKey(filter.Name) && filter.Value.Equals(filters[filter.Name])).ToList();
            var rule = FilterRule.CreateFilter("odr",
                ConfigurationUtil.Right + ConfigurationUtil.Left + "AliasFlag" + ConfigurationUtil.Right + ConfigurationUtil.Left + "odr" + ConfigurationUtil.Right);
            var retSorted = fmDao.SortByOrder(ret, f => f.GetFilterRuleValue(ref rule));
            fmConn.Close();
            return retSorted.ToList();
        }

        /// <summary>
        /// 判断所选模版是否包含定额白名单中，不包含则不能选择
        /// </summary>
        /// <param name="ration"></param>
        /// <returns></returns>
        public bool AllModuleInRationDir(string ration)
        {
            var fm = this.GetFilterDatas();
            if (fm == null)
            {
                return false;
            }
            IDbConnection fmConn;
            ModuleInfoDao fmDao;
            fmConn = MtDataFactory.ConnectDataBase(ConfigurationUtil.TemplateDbPath);
            fmDao = new ModuleInfoDao(fmConn);
            var templetTables = fmDao.GetFileNameList(fm.OfType<IFilter>().ToList());
            var length = templetTables.Length;
            var dir = Path.GetDirectoryName(ration);
            for (int i = 0; i < length; i++)
            {
                var t = Path.Combine(this._CataModuleConfig.RationDirPath, templetTables[i]);
                templetTables[i] = t;
            }
            var commPath = templetTables.GetCommPath();
            return commPath.Equals(dir) || commPath.Length >= dir.Length;
        }

        public string GetSelectModulePath()
        {
            // SelectModule is null until a list entry has been double-clicked.
            return this.SelectModule.FilePath;
        }

        private void lbModuleItem_DoubleClick(object sender, EventArgs e)
        {
            var lb = sender as ListBox;
            if (lb == null)
            {
                return;
            }
            var selects = lb.SelectedItems;
            IDbConnection fmConn = null;
            ModuleInfoDao fmDao = null;
            fmConn = MtDataFactory.ConnectDataBase(ConfigurationUtil.TemplateDbPath);
            fmDao = new ModuleInfoDao(fmConn);
            // Only the first selected entry is used. Matching uses Contains, so "住宅" also matches
            // "住宅A"; the first database hit wins, and no hit leaves SelectModule unchanged.
            foreach (var select in selects)
            {
                var tempName = select.ToString();
                var temp = fmDao.GetAll(fm => fm.Name.Contains(tempName)).ToList();
                if (temp.Count != 0)
                {
                    this.SelectModule = temp[0];
                }
                break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The splitter is fixed at 333, with the 330-wide flow panel docked left and the list box
        /// filling the right pane.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbModuleItem = new System.Windows.Forms.ListBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            //
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanel1);
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.lbModuleItem);
            this.splitContainer1.Size = new System.Drawing.Size(598, 307);
            this.splitContainer1.SplitterDistance = 333;
            this.splitContainer1.TabIndex = 0;
            //
            // flowLayoutPanel1
            //
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(330, 307);
            this.flowLayoutPanel1.TabIndex = 0;
            //
            // lbModuleItem
            //
            this.lbModuleItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbModuleItem.FormattingEnabled = true;
            this.lbModuleItem.ItemHeight = 12;
            this.lbModuleItem.Location = new System.Drawing.Point(0, 0);
            this.lbModuleItem.Name = "lbModuleItem";
            this.lbModuleItem.Size = new System.Drawing.Size(261, 307);
            this.lbModuleItem.TabIndex = 0;
            //
            // ProjectModuleSelection
            //
            this.Controls.Add(this.splitContainer1);
            this.Name = "ProjectModuleSelection";
            this.Size = new System.Drawing.Size(598, 307);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
