/*
 * Shows a list of ClHzItem material rows in a checkable tree grid so the user can filter them by
 * category, mark them for price supplementing (XGBJ) and pick which rows go back to the caller.
 * The caller hands the list in through DispClList or HzItemList, and optionally SelectedList to
 * pre-check rows. The Load handler then binds the grid and restores every option from
 * PropertiesSettings.Default, and FormClosed writes the options back. The category checkboxes and
 * option buttons only change the rows' 选中 flags, grid checks and XGBJ fields. btnOk_Click builds
 * SelectedList, may rewrite prices from the "质材设定" section of configDictionary, and hides the form
 * so the caller can read the results.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Newtonsoft.Json;
using System.Xml.Linq;
using RaldaZa.QD2013.Model.工具类.ClHz;

#endregion

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// Dialog form whose public lists (HzItemList, SelectedList, LastTimeSelectList) are shared
    /// with the caller; the caller sets them before showing the form and reads SelectedList after
    /// the OK button hides it.
    /// </summary>
    public class ScjTzForm : Form
    {
        private XElement xElement;
        /// <summary>
        /// Filled only by LoadConfig from the document's JSON side file; the outer key is a section
        /// name such as "质材设定" and the inner key is a 材料编号. btnOk_Click skips all config work while
        /// this is null.
        /// </summary>
        private Dictionary<string, Dictionary<string, Tj>> configDictionary;
        /// <summary>
        /// Supply-mode strings taken from rows whose 检索编号 starts with "No3"; built once by
        /// DispClList and fed to GetFwList to fill cbbGYFS.
        /// </summary>
        private List<string> _fwList;
        /// <summary>
        /// Rows shown in the grid; btnOk_Click casts it to List&lt;ClHzItem&gt; to append rows, so
        /// callers that rely on that path must pass a List.
        /// </summary>
        public IEnumerable<ClHzItem> HzItemList;
        /// <summary>
        /// The last list passed to DispClList; OtherOptionChanged restores HzItemList from it
        /// before filtering again.
        /// </summary>
        private List<ClHzItem> _tempHzItemList;
        /// <summary>
        /// Input and output: rows to pre-check when the grid loads, and the rows picked when OK is
        /// pressed.
        /// </summary>
        public List<ClHzItem> SelectedList;
        /// <summary>
        /// Snapshot of the checked rows, taken on load and after simpleButton1; btnOk_Click uses it
        /// to find rows that were not checked before.
        /// </summary>
        public List<ClHzItem> LastTimeSelectList;
        private string filterText;
        private string configPath;
        private IContainer components;
        private PanelControl ultraPanel3;
        private XtraTabControl xtraTabControl2;
        private XtraTabPage xtraTabPage4;
        private TextEdit edtxs;
        private NumericUpDown edtDjWs;
        private CheckBox chkAddBj;
        private Label label6;
        private Label label4;
        private ComboBox cbbXgbj;
        private GroupBox groupBox1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private CheckBox chkAutoBjNr;
        private Label label5;
        private PanelControl pnlClLB;
        private CheckBox chkSB;
        private CheckBox chkFC;
        private CheckBox chkZC;
        private CheckBox chkJX;
        private CheckBox chkRG;
        private CheckBox chkUnBj;
        private PanelControl ultraPanel2;
        private XtraTabPage xtraTabPage3;
        private ComboBox cbbFl_XgBj;
        private Label label3;
        private XtraTabPage xtraTabPage2;
        private PanelControl ultraPanel8;
        private ComboBox cmbUserType;
        private Label label2;
        private PanelControl ultraPanel7;
        private SimpleButton simpleButton3;
        private PanelControl ultraPanel4;
        private PanelControl ultraPanel6;
        private SimpleButton simpleButton4;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private PanelControl ultraPanel1;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private Panel panel1;
        private PanelControl pnlFl;
        private ComboBox cbbGYFS;
        private Label label1;
        public cxTreeList grid;
        private TreeListColumn colIsSelected;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private TreeListColumn colCLBH;
        private TreeListColumn colCLMC;
        private TreeListColumn colDW;
        private TreeListColumn colGG;
        private TreeListColumn colSCJ;
        private RepositoryItemComboBox cmbLB;
        private RepositoryItemComboBox cmbGYFS;
        private TreeListColumn colXGBJ;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private SimpleButton simpleButton5;
        private Button btnCancel;
        private Button btnOk;
        private CheckBox cbZycl;
        private CheckBox cbEnableHistory;
        private Button btnSglj;

        /// <summary>
        /// Only builds the controls here; everything that depends on caller-supplied data waits for
        /// the Load event, so HzItemList and SelectedList can be assigned after construction.
        /// </summary>
        public ScjTzForm()
        {
            InitializeComponent();

            this.Load += (sender, args) =>
            {
                // Attached inside Load so the user-type edit mode is applied after the settings
                // below have been restored.
                this.Shown += ScjTzForm_Shown;
                this.grid.bindingSource.DataSource = HzItemList;
                this.grid.KeepFirstNodeRowStyle = true;                  //固定首行样式， 即工料机汇总后，那一行浅灰色不变
                this.edtDjWs.Value = PropertiesSettings.Default.禁用单价位数;
                this.cbbGYFS.Text = PropertiesSettings.Default.供应方式;
                this.edtxs.EditValue = PropertiesSettings.Default.福州定额系数;

                this.chkUnBj.Checked = PropertiesSettings.Default.除去不补价;
                this.chkRG.Checked = PropertiesSettings.Default.仅显示人工;
                this.chkJX.Checked = PropertiesSettings.Default.仅显示机械;
                this.chkZC.Checked = PropertiesSettings.Default.仅显示主材;
                this.chkFC.Checked = PropertiesSettings.Default.仅显示辅材;
                this.chkSB.Checked = PropertiesSettings.Default.仅显示设备;
                this.cbZycl.Checked = PropertiesSettings.Default.仅显示主要材料;

                // The two radio buttons mirror one setting, so exactly one of them starts checked.
                this.radioButton1.Checked = !PropertiesSettings.Default.是否自动补价;
                this.radioButton2.Checked = PropertiesSettings.Default.是否自动补价;
                this.chkAutoBjNr.Checked = PropertiesSettings.Default.自动补价内容;
                this.cbbXgbj.SelectedIndex = PropertiesSettings.Default.自动补价价格来源;
                this.chkAddBj.Checked = PropertiesSettings.Default.合并已补价;

                // lbFilter writes the 类别过滤器 setting, so this copies 指定类别材料补价 into 类别过滤器;
                // FormClosed copies it back the other way.
                lbFilter = PropertiesSettings.Default.指定类别材料补价;

                this.cbbFl_XgBj.SelectedIndex = PropertiesSettings.Default.自动补价分类行;


                //配置是否启用报价历史
                cbEnableHistory.Checked = PropertiesSettings.Default.是否启用报价历史;

                // The grid is refreshed before the pre-check so CheckItemsByListItems works on the
                // freshly bound rows.
                this.grid.ScrollableControl.Refresh();
                if (SelectedList != null)
                {
                    this.grid.CheckItemsByListItems(SelectedList);
                }
                // The as-cast yields null when CheckedListItems is not a List<ClHzItem>; later
                // users of LastTimeSelectList test for null.
                LastTimeSelectList = grid.CheckedListItems as List<ClHzItem>;

                // If the bound source is not a List<ClHzItem>, HzItemList becomes null here and
                // the supply-mode list is not rebuilt.
                HzItemList = this.grid.bindingSource.DataSource as List<ClHzItem>;
                if (HzItemList != null)
                {
                    GetFwList(_fwList);
                }

                // Hides the page that holds the coefficient box edtxs and the digits box edtDjWs;
                // their values are still restored and saved.
                xtraTabPage4.PageVisible = false;
            };
        }

        public IDocumentWorkspace WorkSpace { get; set; }


        /// <summary>
        ///     类别过滤器
        /// </summary>
        private string lbFilter
        {
            get { return PropertiesSettings.Default.类别过滤器; }
            set { PropertiesSettings.Default.类别过滤器 = value; }
        }



        /// <summary>
        /// Mirror of the Load handler: every option restored there is written back here, then Save
        /// persists them all at once.
        /// </summary>
        private void ScjTzForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            PropertiesSettings.Default.禁用单价位数 = this._DjWs();
            PropertiesSettings.Default.供应方式 = this.cbbGYFS.Text;
            PropertiesSettings.Default.福州定额系数 = this._Xs();

            PropertiesSettings.Default.除去不补价 = this.chkUnBj.Checked;
            PropertiesSettings.Default.仅显示人工 = this.chkRG.Checked;
            PropertiesSettings.Default.仅显示机械 = this.chkJX.Checked;
            PropertiesSettings.Default.仅显示主材 = this.chkZC.Checked;
            PropertiesSettings.Default.仅显示辅材 = this.chkFC.Checked;
            PropertiesSettings.Default.仅显示设备 = this.chkSB.Checked;
            PropertiesSettings.Default.仅显示主要材料 = this.cbZycl.Checked;

            PropertiesSettings.Default.是否自动补价 = this.radioButton2.Checked;
            PropertiesSettings.Default.自动补价内容 = this.chkAutoBjNr.Checked;
            PropertiesSettings.Default.自动补价价格来源 = this.cbbXgbj.SelectedIndex;
            PropertiesSettings.Default.合并已补价 = this.chkAddBj.Checked;
            PropertiesSettings.Default.指定类别材料补价 = lbFilter;

            PropertiesSettings.Default.自动补价分类行 = this.cbbFl_XgBj.SelectedIndex;

            //配置是否启用报价历史
            PropertiesSettings.Default.是否启用报价历史 = this.cbEnableHistory.Checked;
            PropertiesSettings.Default.Save();
        }

        /// <summary>
        /// Derives the config path from the open document: for a document "proj/a.qd" it reads
        /// "proj/a_config.json". WorkSpace must be set first. A missing file leaves
        /// configDictionary as it was.
        /// </summary>
        private void LoadConfig()
        {
            FileInfo fi = new FileInfo(WorkSpace.Document.FilePath);
            configPath = Path.Combine(fi.DirectoryName, Path.GetFileNameWithoutExtension(fi.Name) + "_config.json");
            if (File.Exists(configPath))
            {
                string xgbj_user_json =File.ReadAllText(configPath);
                configDictionary =JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, Tj>>>(xgbj_user_json);
                
            }
            
        }
        /// <summary>
        /// Turns a typed '.' into '\0', which drops the keystroke, so a decimal point cannot be
        /// typed into the coefficient box.
        /// </summary>
        private void edtxs_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
                e.KeyChar = '\0';
        }

        /// <summary>
        /// Negative coefficients are rejected and the text is reset to "1"; that assignment raises
        /// this handler again, and the value 1 passes the check.
        /// </summary>
        private void edtxs_EditValueChanged(object sender, EventArgs e)
        {
            var xs = this._Xs();
            if (xs < 0)
            {
                XtraMessageBox.Show("您输入的定额系数必须大于或等于0！", "错误提示");
                this.edtxs.Text = "1";
            }
        }

        /// <summary>
        /// Checking the box unchecks rows flagged 成品料 (code 1), and unchecking it unchecks rows
        /// that are not 成品料 (code 2).
        /// </summary>
        private void cbZycl_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbZycl.Checked)
            {
                this.SetCheck(1);
            }
            else
            {
                this.SetCheck(2);
            }
        }

        /// <summary>
        /// Shared by the five category boxes. Each checked box runs its SetCheck code in the fixed
        /// order 3 to 7, and each pass unchecks the rows outside that category. With chkRG and
        /// chkJX both checked, case 3 leaves only No1/4M0005 rows and case 4 then removes any of
        /// those not matching No3/2M. Unchecking a box never re-checks rows.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkRG.Checked)
                this.SetCheck(3);
            if (this.chkJX.Checked)
                this.SetCheck(4);
            if (this.chkZC.Checked)
                this.SetCheck(5);
            if (this.chkFC.Checked)
                this.SetCheck(6);
            if (this.chkSB.Checked)
                this.SetCheck(7);
        }

        /// <summary>
        /// Each branch unchecks matching rows in three places: the row's 选中 flag, the grid node
        /// check and the row's Children list. Codes 1 and 2 split on 成品料, and codes 3 to 7 split on
        /// the 检索编号 or 材料编号 prefixes shown. Any other code clears rows only when exactly one
        /// category box is checked; with none or several checked, ns stays empty and nothing
        /// changes.
        /// </summary>
        private void SetCheck(int aStatus)
        {
            List<ClHzItem> ns;
            switch (aStatus)
            {
                case 1:
                    {
                        foreach (ClHzItem ns1 in this.HzItemList)
                        {
                            if (ns1.成品料)
                            {
                                ns1.选中 = false;
                                this.grid.SetCheck(ns1, false);
                                ns1.Children.Clear();
                            }
                        }
                        break;
                    }
                case 2:
                    {
                        foreach (ClHzItem ns2 in this.HzItemList)
                        {
                            if (!ns2.成品料)
                            {
                                ns2.选中 = false;
                                this.grid.SetCheck(ns2, false);
                                ns2.Children.Clear();
                            }
                        }
                        break;
                    }
                case 3:
                    {
                        foreach (ClHzItem ns3 in this.HzItemList)
                        {
                            // Keeps rows whose 检索编号 starts with "No1" or whose 材料编号 starts with
                            // "4M0005"; for example, a row "No3…"/"2M…" is cleared here but kept
                            // by case 4.
                            if (!(ns3.检索编号.StartsWith("No1") || ns3.材料编号.StartsWith("4M0005")))
                            {
                                ns3.选中 = false;
                                this.grid.SetCheck(ns3, false);
                                ns3.Children.Clear();
                            }
                        }
                        break;
                    }
                case 4:
                    {
                        foreach (ClHzItem ns4 in this.HzItemList)
                        {
                            if (!(ns4.检索编号.StartsWith("No3") || ns4.材料编号.StartsWith("2M")))
                            {
                                ns4.选中 = false;
                                this.grid.SetCheck(ns4, false);
                                ns4.Children.Clear();
                            }
                        }
                        break;
                    }
                // Unlike cases 3, 4 and 7, this clears the rows matching the prefixes: any 检索编号
                // beginning "No1" or "No3".
                case 5:
                    {
                        foreach (ClHzItem ns5 in this.HzItemList)
                        {
                            if (ns5.检索编号.StartsWith("No1") || ns5.检索编号.StartsWith("No3"))
                            {
                                ns5.选中 = false;
                                this.grid.SetCheck(ns5, false);
                                ns5.Children.Clear();
                            }
                        }
                        break;
                    }
                // A "No1" row survives here unless its 材料编号 starts with "4M0005".
                case 6:
                    {
                        foreach (ClHzItem ns6 in this.HzItemList)
                        {
                            if (ns6.检索编号.StartsWith("No3") || ns6.材料编号.StartsWith("4M0005"))
                            {
                                ns6.选中 = false;
                                this.grid.SetCheck(ns6, false);
                                ns6.Children.Clear();
                            }
                        }
                        break;
                    }
                case 7:
                    {
                        foreach (ClHzItem ns7 in this.HzItemList)
                        {
                            if (!ns7.检索编号.StartsWith("No2"))
                            {
                                ns7.选中 = false;
                                this.grid.SetCheck(ns7, false);
                                ns7.Children.Clear();
                            }
                        }
                        break;
                    }
                default:
                    {
                        ns = new List<ClHzItem>();
                        if (this.chkZC.Checked && !this.chkRG.Checked && !this.chkJX.Checked && !this.chkFC.Checked &&
                            !this.chkSB.Checked)
                        {
                            foreach (ClHzItem clHzItem1 in this.HzItemList)
                            {
                                if (!(clHzItem1.检索编号.StartsWith("No1") || clHzItem1.材料编号.StartsWith("4M0005")) &&
                                    !clHzItem1.检索编号.StartsWith("No3"))
                                {
                                    ns.Add(clHzItem1);
                                }
                            }
                        }
                        else if (this.chkFC.Checked && !this.chkRG.Checked && !this.chkJX.Checked &&
                                 !this.chkZC.Checked && !this.chkSB.Checked)
                        {
                            foreach (ClHzItem clHzItem2 in this.HzItemList)
                            {
                                if (!clHzItem2.检索编号.StartsWith("No1") && !clHzItem2.检索编号.StartsWith("No3") &&
                                    !clHzItem2.材料编号.StartsWith("4M0005"))
                                {
                                    ns.Add(clHzItem2);
                                }
                            }
                        }
                        else if (this.chkJX.Checked && !this.chkRG.Checked && !this.chkZC.Checked &&
                                 !this.chkFC.Checked && !this.chkSB.Checked)
                        {
                            foreach (ClHzItem clHzItem3 in this.HzItemList)
                            {
                                if (!clHzItem3.检索编号.StartsWith("No3") && !clHzItem3.材料编号.StartsWith("2M"))
                                {
                                    ns.Add(clHzItem3);
                                }
                            }
                        }
                        else if (this.chkRG.Checked && !this.chkJX.Checked && !this.chkZC.Checked &&
                                 !this.chkFC.Checked && !this.chkSB.Checked)
                        {
                            foreach (ClHzItem clHzItem4 in this.HzItemList)
                            {
                                if (!clHzItem4.检索编号.StartsWith("No1") && !clHzItem4.材料编号.StartsWith("4M0005"))
                                {
                                    ns.Add(clHzItem4);
                                }
                            }
                        }
                        else if (this.chkSB.Checked && !this.chkRG.Checked && !this.chkJX.Checked &&
                                 !this.chkZC.Checked && !this.chkFC.Checked)
                        {
                            foreach (ClHzItem clHzItem5 in this.HzItemList)
                            {
                                if (!clHzItem5.检索编号.StartsWith("No2"))
                                {
                                    ns.Add(clHzItem5);
                                }
                            }
                        }
                        foreach (ClHzItem ns7 in ns)
                        {
                            ns7.选中 = false;
                            this.grid.SetCheck(ns7, false);
                            ns7.Children.Clear();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Resets selections and options to defaults. cbZycl is cleared before chkUnBj, so the
        /// OtherOptionChanged raised by chkUnBj finds cbZycl off and does not rebuild the list.
        /// Clearing the category boxes raises CheckedChanged with none checked, which does nothing.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            foreach (ClHzItem clHzItem in this.HzItemList)
            {
                clHzItem.选中 = false;
                
                clHzItem.Children.Clear();
            }
            this.grid.ClearAllCheck();
            this.chkRG.Checked = false;
            this.chkJX.Checked = false;
            this.chkZC.Checked = false;
            this.chkFC.Checked = false;
            this.chkSB.Checked = false;
            this.cbZycl.Checked = false;
            this.chkUnBj.Checked = false;
            this.edtxs.Text = "1";
            this.cbbGYFS.Text = "";
            this.edtDjWs.Value = 0;
            this.edtDjWs.Enabled = true;
        }

        /// <summary>
        /// The rows' price-source fields change without a rebind, so the grid is refreshed to show
        /// the blanks.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            foreach (ClHzItem clHzItem in this.HzItemList)
            {
                clHzItem.XGBJ = "";
                clHzItem.XGBJMX = "";
            }
            this.grid.ScrollableControl.Refresh();
        }

        /// <summary>
        /// radioButton2 selects automatic mode and radioButton1 selects manual mode; in both modes
        /// the checked rows are snapshotted into LastTimeSelectList at the end.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (this.radioButton2.Checked)
            {
                // A null list means no price source is chosen in cbbXgbj, which is different from
                // an empty list, where the source is chosen but no row passes the IsClTj filter.
                List<ClHzItem> list = this.cbbXgbj.SelectedIndex < 0
                    ? null
                    : this.HzItemList.Where(m => !this.IsClTj(m)).ToList();
                if (list == null)
                {
                    XtraMessageBox.Show(@"设置成为补价材料，必须输入正确的【补价价格来源】！", @"工料机汇总");
                }
                else if (list.Count == 0)
                {
                    XtraMessageBox.Show(@"没有找到满足条件的材料，请先进入定额工程量界面，切换工料机分类，让对应材料生成。", @"工料机汇总");
                }
                else
                {
                    string aInfoText = string.Format(@"共有材料 {0} 条待设置。", list.Count);
                    string aInfoText2 = string.Format(@"共有材料 {0} 条已设置。", list.Count);
                    using (new cxToolWaitForm(3000, aInfoText, aInfoText2))
                    {
                        // Every row that is not excluded gets the chosen source text, a refreshed
                        // node icon and a grid check; the data source is refreshed once after the
                        // loop.
                        foreach (ClHzItem clHzItem in list)
                        {
                            clHzItem.XGBJ = cbbXgbj.Text;
                            grid.UpdateChangedNodeIcon(clHzItem);
                            grid.SetCheck(clHzItem, true);
                        }
                        grid.RefreshDataSource();
                    }
                }
            }
            else
            {
                // Manual mode keeps only selected rows that already carry a price source and
                // unchecks the rest.
                foreach (ClHzItem clHzItem in this.HzItemList)
                {
                    if (clHzItem.选中)
                    {
                        // Nulls become "" so the string comparisons below treat missing and empty
                        // alike.
                        if (clHzItem.XGBJ == null)
                        {
                            clHzItem.XGBJ = "";
                        }
                        if (clHzItem.XGBJMX == null)
                        {
                            clHzItem.XGBJMX = "";
                        }
                        // && binds tighter than ||, so a row is kept when (新价 ≠ 0 and XGBJ
                        // non-empty) or XGBJMX is non-empty. For example, 新价 0 with XGBJ "x" and
                        // XGBJMX "" is unchecked, while 新价 5 with XGBJ "x" is kept.
                        if (!(clHzItem.新价!=0&&clHzItem.XGBJ != "" || clHzItem.XGBJMX != ""))
                        {
                            clHzItem.选中 = false;
                            clHzItem.Children.Clear();
                        }
                    }
                }
                // After filtering, every grid check mark is cleared, while the 选中 flags of the
                // kept rows stay true.
                this.grid.ClearAllCheck();
                this.grid.ScrollableControl.Refresh();
            }
            LastTimeSelectList = grid.CheckedListItems as List<ClHzItem>;
        }

        /// <summary>
        /// Coefficient from the edtxs text, converted by CommonHelper.ConvertToDouble; used by the
        /// negative check and when settings are saved.
        /// </summary>
        public double _Xs()
        {
            return CommonHelper.ConvertToDouble(this.edtxs.Text);
        }

        /// <summary>
        /// Returns cbbXgbj's selected index, which is -1 when nothing is selected, and 2 if reading
        /// the index throws.
        /// </summary>
        public int _OprIdx()
        {
            int SdIndexSelected;
            try
            {
                SdIndexSelected = cbbXgbj.SelectedIndex;
            }
            catch (Exception)
            {

                SdIndexSelected = 2;
            }

            return SdIndexSelected;
        }

        /// <summary>
        /// Convert.ToInt32 on a decimal rounds to the nearest integer, with ties going to the even
        /// one.
        /// </summary>
        public int _DjWs()
        {
            return Convert.ToInt32(this.edtDjWs.Value);
        }

        /// <summary>
        /// Takes the text after the first ':'. For "A:B", num is 1, Length 3 &gt; 2, and
        /// Substring(2, 1) gives "B". With no colon, a colon at index 0, or a colon as the last
        /// character, the result is "".
        /// </summary>
        private string GetGyFs(string aGyFs)
        {
            int num = aGyFs.IndexOf(":", StringComparison.Ordinal);
            if (num > 0 && aGyFs.Length > num + 1)
            {
                return string.Format(@"" + aGyFs.Substring(num + 1, aGyFs.Length - 1 - num) + @"");
            }
            return "";
        }

        /// <summary>
        /// True means the row is left out of automatic price supplementing. The
        /// AA0001/AA0002/AA0003/350312/350304 code prefixes count only while chkUnBj is checked.
        /// Each checked category box excludes the rows outside its category. For example, with
        /// chkRG checked a row "No3…" returns true. With nothing checked, every row returns false
        /// and is processed.
        /// </summary>
        private bool IsClTj(ClHzItem aHzItem)
        {
            bool flag = aHzItem.材料编号.StartsWith("AA0001") || aHzItem.材料编号.StartsWith("AA0002") ||
                        aHzItem.材料编号.StartsWith("AA0003") || aHzItem.材料编号.StartsWith("350312") ||
                        aHzItem.材料编号.StartsWith("350304");
            return (this.chkUnBj.Checked && flag) || (this.chkRG.Checked && !aHzItem.检索编号.StartsWith("No1")) ||
                   (this.chkJX.Checked && !aHzItem.检索编号.StartsWith("No3")) ||
                   (this.chkSB.Checked && !aHzItem.检索编号.StartsWith("No2")) ||
                   (this.chkZC.Checked && (aHzItem.检索编号.StartsWith("No1") || aHzItem.检索编号.StartsWith("No3"))) ||
                   (this.chkFC.Checked && (aHzItem.检索编号.StartsWith("No3") || aHzItem.检索编号.StartsWith("No2"))) ||
                   (this.cbZycl.Checked && (!(aHzItem.检索编号.StartsWith("No3") || aHzItem.材料编号.StartsWith("2M"))));
        }

        /// <summary>
        /// Leaf nodes report the value 1; nodes with children keep whatever value the grid already
        /// had.
        /// </summary>
        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            if (e.Node.Nodes.Count == 0)
            {
                e.Value = 1;
            }
        }

        /// <summary>
        /// Attached to grid.SetNodeValueEvent by btnOk_Click; leaf nodes get 1 and parent nodes get
        /// 0.
        /// </summary>
        public void DoSetNodeValueEvent(object sender, SetNodeValueEventArgs e)
        {
            if (e.Node.Nodes.Count == 0)
            {
                e.Value = 1;
            }
            else
            {
                e.Value = 0;
            }
        }
        /// <summary>
        /// Rebinds the grid to the current HzItemList while showing a wait cursor.
        /// </summary>
        public void DispData()
        {

            using (new RaldaZa.Framework.Core.WaitCursorChanger())
            {
                this.grid.bindingSource.DataSource = this.HzItemList;
            }
        }

        /// <summary>
        /// This rebuilds cbbGYFS from aFwList with "" first, taking the part after the first ':' of
        /// each entry and skipping duplicates. The current text survives only if it is "" or
        /// matches a rebuilt entry; otherwise the box is cleared. Nothing happens when aFwList is
        /// null.
        /// </summary>
        private void GetFwList(List<string> aFwList)
        {
            if (aFwList != null)
            {
                string text = this.cbbGYFS.Text;
                this.cbbGYFS.Items.Clear();
                string b = text;
                if (this.cbbGYFS.Items.Count == 0)
                {
                    this.cbbGYFS.Items.Add("");
                    if (!(text == ""))
                    {
                        b = "";
                    }
                }
                foreach (string value in aFwList)
                {
                    string fw = this.GetGyFs(value);
                    if (!this.cbbGYFS.Items.Contains(fw))
                        this.cbbGYFS.Items.Add(fw);
                    if (fw == text)
                    {
                        b = text;
                    }
                }
                this.cbbGYFS.Text = b;
            }
        }

        /// <summary>
        /// Main entry point for the caller. It binds the list and remembers it in _tempHzItemList.
        /// It re-applies SelectedList only once the grid's scroll area exists. It builds the
        /// supply-mode list only on the first call with a non-null list, because later calls see
        /// _fwList already set.
        /// </summary>
        public void DispClList(List<ClHzItem> hzItemList)
        {
            this.HzItemList = hzItemList;
            this.grid.bindingSource.DataSource = this.HzItemList;
            this._tempHzItemList = hzItemList;
            if (this.grid.ScrollableControl != null)
            {
                this.grid.ScrollableControl.Refresh();
                if (this.SelectedList != null)
                {
                    this.grid.CheckItemsByListItems(this.SelectedList);
                }
            }
            this.grid.KeepFirstNodeRowStyle = true;
            if (this.HzItemList != null && this._fwList == null)
            {
                this._fwList = new List<string>();
                foreach (ClHzItem clHzItem in this.HzItemList)
                {
                    // Only "No3" rows contribute supply modes; duplicates are kept here and
                    // filtered out by GetFwList.
                    if (clHzItem.检索编号.StartsWith("No3"))
                    {
                        this._fwList.Add(clHzItem.供应方式);
                    }
                }
                GetFwList(this._fwList);
            }
        }

       

        /// <summary>
        /// On the "辅助设置" page the digits box is locked while its value is exactly 6 and unlocked
        /// for any other value.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (this.xtraTabControl1.SelectedTabPage.Text == "辅助设置")
            {
                if (this.edtDjWs.Value == 6.0m)
                {
                    this.edtDjWs.Enabled = false;
                }
                else
                {
                    this.edtDjWs.Enabled = true;
                }
            }
        }

        /// <summary>
        /// "系统" makes the grid read-only, and any other user type makes it editable; cmbUserType
        /// starts at index 0, so SelectedItem is set by the time the form is shown.
        /// </summary>
        private void ScjTzForm_Shown(object sender, EventArgs e)
        {
            string text = this.cmbUserType.SelectedItem.ToString();
            switch (text)
            {
                case "系统":
                    this.grid.EditableByDefault = false;
                    break;

                default:
                    this.grid.EditableByDefault = true;
                    break;
            }
        }

        /// <summary>
        /// Wired to chkUnBj. While cbZycl is checked, it keeps rows whose 检索编号 is non-empty and
        /// does not start with 'N' and whose 材料编号 does not start with '1'. It keeps the first row
        /// per 材料编号, marks those rows 选中 and rebinds them. DispClList then stores the filtered list
        /// as _tempHzItemList.
        /// </summary>
        private void OtherOptionChanged(object sender, EventArgs e)
        {
            if (_tempHzItemList != null)
            {
                this.HzItemList = _tempHzItemList;
            }

            if (this.cbZycl.Checked)
            {
                var list1 = this.HzItemList.Where(m => m.检索编号.Length > 0 && m.检索编号[0] != 'N'
                                                    && m.材料编号.First() != '1').ToList();

                List<ClHzItem> list = new List<ClHzItem>();
                foreach (var gclItem in list1)
                {
                    // Duplicate check: two rows with 材料编号 "2X" both pass the filter, but only the
                    // first is added.
                    if (list.Any(m => m.材料编号 == gclItem.材料编号))
                    {
                        continue;
                    }
                    gclItem.选中 = true;
                    list.Add(gclItem);
                }
                this.DispClList(list);
            }
        }

        /// <summary>
        /// Resolves the supply mode, fills SelectedList by one of two rules, and in the second case
        /// may rewrite prices from configDictionary. It then hides the form instead of disposing
        /// it, so the caller can still read the lists.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            var gyfs = this.cbbGYFS.SelectedItem;
            if (gyfs != null)
            {
                var providerCoding = cmbGYFS.Items.Cast<string>().Where(item => item == gyfs.ToString()).FirstOrDefault();
                if (providerCoding != null)
                {
                    //如果找到编码，则取编码前的汉字部分；如果没有，则取默认的字符串
                    gyfs = ClHzConfig.GetChineseStr(providerCoding.ToString());
                }
            }
                      

            // A supply mode containing '@' splits into more than one part and switches to
            // whole-list selection; a value without '@', or none at all, gives one part.
            string[] items = (gyfs ?? string.Empty).ToString().Split('@').ToArray();
            if (items.Count()>1)
            {
                this.SelectedList = new List<ClHzItem>();
                foreach (ClHzItem clHzItem in this.HzItemList)
                {
                    if (clHzItem.检索编号.StartsWith("No3"))
                    {
                        // Matches the whole supply-mode string, '@' included, against each "No3"
                        // row's 供应方式; rows that are not "No3" are always taken.
                        if (clHzItem.供应方式.Contains(gyfs.ToString()))
                        {
                            this.SelectedList.Add(clHzItem);
                        }
                    }
                    else
                    {
                        this.SelectedList.Add(clHzItem);
                    }
                }
            }
            else
            {
                // Otherwise the picked rows are exactly the grid's checked rows, or null if that
                // collection is not a List<ClHzItem>.
                this.SelectedList = this.grid.CheckedListItems as List<ClHzItem>;
                //配置切换供应方式功能是否启用判断；如果启用则恢复高精度的挂接matList 20160511
                if (CxXxjToolClass.Class1.GetKeyValue("IL材料设备切换") == "1")
                {
                    if (configDictionary != null)
                    {
                        // Iterates over a copy because the loop body appends rows to HzItemList;
                        // adding to the list being enumerated would throw
                        // InvalidOperationException.
                        foreach (var clHzItem in HzItemList.ToList())
                        {
                            // Only "No2" rows that were not checked at the last snapshot and that
                            // have a "质材设定" entry for their 材料编号 are processed.
                            if (LastTimeSelectList!=null && clHzItem.检索编号.StartsWith("No2") &&
                                !LastTimeSelectList.Contains(clHzItem) && configDictionary.ContainsKey("质材设定") &&
                                configDictionary["质材设定"].ContainsKey(clHzItem.材料编号))
                            {
                                Tj tj;
                                if (configDictionary["质材设定"].TryGetValue(clHzItem.材料编号, out tj))
                                {
                                    string tj置入材料 = tj.GetCode();

                                    // A code of "" or "z" means the row's own price is looked up
                                    // by FindPrice and written to 新价 and 市场价; any other code is
                                    // parsed as replacement entries below.
                                    if ((new[] { "", "z" })
                                        .Contains(tj置入材料))
                                    {
                                        double pri, marketP;
                                        ClHzConfigHelper.FindPrice(clHzItem.材料编号, out pri, out marketP);
                                        this.grid.SetNodeValueEvent +=
                                          new SetNodeValueEventHandler(DoSetNodeValueEvent);
                                        grid.BeginSelect();
                                        if (clHzItem.检索编号.StartsWith("No2"))
                                        {
                                            clHzItem.新价 = pri;
                                            clHzItem.市场价 = marketP;
                                        }
                                        grid.EndSelect();
                                    }
                                    else
                                    {
                                        foreach (var s in tj.GetCode().Split(','))
                                        {
                                            var zzclbh = s.Split('@').First();
                                            try
                                            {
                                                var clHzItem2 =
                                                  LastTimeSelectList.Find(
                                                    x => x.材料编号 == clHzItem.材料编号);
                                                if (clHzItem2 != null)
                                                {
                                                    clHzItem2.新价 = double.Parse(s.Split('@').Last());
                                                    clHzItem2.材料编号 = zzclbh;
                                                    ((List<ClHzItem>)HzItemList).Add(clHzItem2);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                double pri, marketP;
                                                ClHzConfigHelper.FindPrice(zzclbh, out pri, out marketP);

                                                var clHzItem2 = LastTimeSelectList.Find(
                                                  x => x.材料编号 == clHzItem.材料编号);
                                                if (clHzItem2 != null)
                                                {
                                                    clHzItem2.新价 = pri;
                                                    clHzItem2.材料编号 = zzclbh;
                                                    ((List<ClHzItem>)HzItemList).Add(clHzItem2);
                                                }
                                            }
                                        }

                                    }


                                    // Looks for another visible-style "No2" row whose 材料编号 equals
                                    // the whole config code; if found, that row is hidden and
                                    // ScjTzHelper.Delete is called for the row being processed.
                                    var llcl =
                                      (from x in HzItemList
                                       where x.材料编号 == tj.GetCode()
                                       && x.KeepFirstStyle == false &&
                                       x.检索编号.StartsWith("No2")
                                       select x).FirstOrDefault();

                                    if (llcl != null)
                                    {
                                        llcl.Visible = false;
                                        llcl.KeepFirstStyle = false;

                                        ScjTzHelper.Delete(clHzItem);
                                    }
                                }
                                _fwList.Add(clHzItem.供应方式);
                            }
                        }
                    }
                }
            }
            base.Hide();
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same rule as ScjTzForm_Shown, applied whenever the user switches type.
        /// </summary>
        private void cmbUserType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = this.cmbUserType.SelectedItem.ToString();
            switch (text)
            {
                case "系统":
                    this.grid.EditableByDefault = false;
                    break;

                default:
                    this.grid.EditableByDefault = true;
                    break;
            }
        }

        private void simpleButton5_Click(object sender, EventArgs e)
        {
        }

        private void btnSglj_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a bottom button bar, then three tabs for the grid, the user settings
        /// and the price-supplement options. The grid columns bind by FieldName to ClHzItem's 选中,
        /// 材料编号, 市场价 and XGBJ. All five category boxes share CheckedChanged, chkUnBj drives
        /// OtherOptionChanged, and OK and Cancel carry DialogResult values.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ultraPanel1 = new PanelControl();
            this.ultraPanel4 = new PanelControl();
            this.ultraPanel6 = new PanelControl();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.simpleButton4 = new SimpleButton();
            this.simpleButton5 = new SimpleButton();
            this.btnSglj = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.panel1 = new Panel();
            this.pnlFl = new PanelControl();
            this.label1 = new Label();
            this.cbbGYFS = new ComboBox();
            this.cbZycl = new CheckBox();
            this.grid = new cxTreeList();
            this.colIsSelected = new TreeListColumn();
            this.colCLBH = new TreeListColumn();
            this.colCLMC = new TreeListColumn();
            this.colDW = new TreeListColumn();
            this.colGG = new TreeListColumn();
            this.colSCJ = new TreeListColumn();
            this.colXGBJ = new TreeListColumn();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.cmbLB = new RepositoryItemComboBox();
            this.cmbGYFS = new RepositoryItemComboBox();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.xtraTabPage2 = new XtraTabPage();
            this.ultraPanel8 = new PanelControl();
            this.label2 = new Label();
            this.cmbUserType = new ComboBox();
            this.ultraPanel7 = new PanelControl();
            this.simpleButton3 = new SimpleButton();
            this.cbEnableHistory = new CheckBox();
            this.xtraTabPage3 = new XtraTabPage();
            this.ultraPanel2 = new PanelControl();
            this.pnlClLB = new PanelControl();
            this.chkRG = new CheckBox();
            this.chkJX = new CheckBox();
            this.chkZC = new CheckBox();
            this.chkFC = new CheckBox();
            this.chkSB = new CheckBox();
            this.chkUnBj = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.chkAutoBjNr = new CheckBox();
            this.label5 = new Label();
            this.cbbXgbj = new ComboBox();
            this.label4 = new Label();
            this.chkAddBj = new CheckBox();
            this.label3 = new Label();
            this.cbbFl_XgBj = new ComboBox();
            this.ultraPanel3 = new PanelControl();
            this.xtraTabControl2 = new XtraTabControl();
            this.xtraTabPage4 = new XtraTabPage();
            this.label6 = new Label();
            this.edtxs = new TextEdit();
            this.edtDjWs = new NumericUpDown();
            ((ISupportInitialize)(this.grid)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((ISupportInitialize)(this.cmbLB)).BeginInit();
            ((ISupportInitialize)(this.cmbGYFS)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(this.edtxs.Properties)).BeginInit();
            ((ISupportInitialize)(this.edtDjWs)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.Controls.Add(this.ultraPanel4);
            this.ultraPanel1.Controls.Add(this.ultraPanel6);
            this.ultraPanel1.Dock = DockStyle.Bottom;
            this.ultraPanel1.Height = 40;
            // 
            // ultraPanel4
            // 
            this.ultraPanel4.Controls.Add(this.btnSglj);
            this.ultraPanel4.Controls.Add(this.simpleButton5);
            this.ultraPanel4.Controls.Add(this.simpleButton4);
            this.ultraPanel4.Controls.Add(this.simpleButton2);
            this.ultraPanel4.Controls.Add(this.simpleButton1);
            this.ultraPanel4.Dock = DockStyle.Fill;
            this.simpleButton1.Dock = DockStyle.Left;
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.simpleButton2.Dock = DockStyle.Left;
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            this.simpleButton4.Dock = DockStyle.Left;
            this.simpleButton4.Click += new EventHandler(this.simpleButton4_Click);
            this.simpleButton5.Dock = DockStyle.Left;
            this.simpleButton5.Click += new EventHandler(this.simpleButton5_Click);
            this.btnSglj.Dock = DockStyle.Left;
            this.btnSglj.Click += new EventHandler(this.btnSglj_Click);
            // 
            // ultraPanel6
            // 
            this.ultraPanel6.Controls.Add(this.btnOk);
            this.ultraPanel6.Controls.Add(this.btnCancel);
            this.ultraPanel6.Dock = DockStyle.Right;
            this.ultraPanel6.Width = 170;
            this.btnOk.Dock = DockStyle.Left;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "确定";
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
            this.xtraTabControl1.SelectedPageChanged += new TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.panel1);
            this.panel1.Controls.Add(this.grid);
            this.panel1.Controls.Add(this.pnlFl);
            this.panel1.Dock = DockStyle.Fill;
            // 
            // pnlFl
            // 
            this.pnlFl.Controls.Add(this.cbZycl);
            this.pnlFl.Controls.Add(this.cbbGYFS);
            this.pnlFl.Controls.Add(this.label1);
            this.pnlFl.Dock = DockStyle.Top;
            this.pnlFl.Height = 30;
            this.label1.Dock = DockStyle.Left;
            this.cbbGYFS.Dock = DockStyle.Left;
            this.cbZycl.Dock = DockStyle.Left;
            this.cbZycl.CheckedChanged += new EventHandler(this.cbZycl_CheckedChanged);
            // 
            // grid
            // 
            this.grid.Columns.AddRange(new TreeListColumn[] {
            this.colIsSelected,
            this.colCLBH,
            this.colCLMC,
            this.colDW,
            this.colGG,
            this.colSCJ,
            this.colXGBJ});
            this.grid.Dock = DockStyle.Fill;
            this.grid.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.cmbLB,
            this.cmbGYFS,
            this.repositoryItemTextEdit1});
            this.colIsSelected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsSelected.FieldName = "选中";
            this.colIsSelected.Visible = true;
            this.colIsSelected.VisibleIndex = 0;
            this.colCLBH.FieldName = "材料编号";
            this.colCLBH.Visible = true;
            this.colCLBH.VisibleIndex = 1;
            this.colCLMC.Visible = true;
            this.colCLMC.VisibleIndex = 2;
            this.colDW.Visible = true;
            this.colDW.VisibleIndex = 3;
            this.colGG.Visible = true;
            this.colGG.VisibleIndex = 4;
            this.colSCJ.FieldName = "市场价";
            this.colSCJ.Visible = true;
            this.colSCJ.VisibleIndex = 5;
            this.colXGBJ.ColumnEdit = this.repositoryItemTextEdit1;
            this.colXGBJ.FieldName = "XGBJ";
            this.colXGBJ.Visible = true;
            this.colXGBJ.VisibleIndex = 6;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.ultraPanel7);
            this.xtraTabPage2.Controls.Add(this.ultraPanel8);
            this.ultraPanel8.Controls.Add(this.cmbUserType);
            this.ultraPanel8.Controls.Add(this.label2);
            this.ultraPanel8.Dock = DockStyle.Top;
            this.ultraPanel8.Height = 30;
            this.label2.Dock = DockStyle.Left;
            this.cmbUserType.Dock = DockStyle.Left;
            this.cmbUserType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUserType.Items.AddRange(new object[] { "系统", "用户" });
            this.cmbUserType.SelectedIndex = 0;
            this.cmbUserType.SelectedIndexChanged += new EventHandler(this.cmbUserType_SelectedIndexChanged);
            this.ultraPanel7.Controls.Add(this.cbEnableHistory);
            this.ultraPanel7.Controls.Add(this.simpleButton3);
            this.ultraPanel7.Dock = DockStyle.Top;
            this.ultraPanel7.Height = 30;
            this.simpleButton3.Dock = DockStyle.Left;
            this.simpleButton3.Click += new EventHandler(this.simpleButton3_Click);
            this.cbEnableHistory.Dock = DockStyle.Left;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.ultraPanel2);
            this.ultraPanel2.Controls.Add(this.ultraPanel3);
            this.ultraPanel2.Controls.Add(this.groupBox1);
            this.ultraPanel2.Controls.Add(this.pnlClLB);
            this.ultraPanel2.Dock = DockStyle.Fill;
            // 
            // pnlClLB
            // 
            this.pnlClLB.Controls.Add(this.chkUnBj);
            this.pnlClLB.Controls.Add(this.chkSB);
            this.pnlClLB.Controls.Add(this.chkFC);
            this.pnlClLB.Controls.Add(this.chkZC);
            this.pnlClLB.Controls.Add(this.chkJX);
            this.pnlClLB.Controls.Add(this.chkRG);
            this.pnlClLB.Dock = DockStyle.Top;
            this.pnlClLB.Height = 30;
            this.chkRG.Dock = DockStyle.Left;
            this.chkRG.CheckedChanged += new EventHandler(this.CheckedChanged);
            this.chkJX.Dock = DockStyle.Left;
            this.chkJX.CheckedChanged += new EventHandler(this.CheckedChanged);
            this.chkZC.Dock = DockStyle.Left;
            this.chkZC.CheckedChanged += new EventHandler(this.CheckedChanged);
            this.chkFC.Dock = DockStyle.Left;
            this.chkFC.CheckedChanged += new EventHandler(this.CheckedChanged);
            this.chkSB.Dock = DockStyle.Left;
            this.chkSB.CheckedChanged += new EventHandler(this.CheckedChanged);
            this.chkUnBj.Dock = DockStyle.Left;
            this.chkUnBj.CheckedChanged += new EventHandler(this.OtherOptionChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbbFl_XgBj);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkAddBj);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cbbXgbj);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.chkAutoBjNr);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Height = 60;
            this.radioButton1.Dock = DockStyle.Left;
            this.radioButton2.Dock = DockStyle.Left;
            this.chkAutoBjNr.Dock = DockStyle.Left;
            this.label5.Dock = DockStyle.Left;
            this.cbbXgbj.Dock = DockStyle.Left;
            this.cbbXgbj.DropDownStyle = ComboBoxStyle.DropDownList;
            this.label4.Dock = DockStyle.Left;
            this.chkAddBj.Dock = DockStyle.Left;
            this.label3.Dock = DockStyle.Left;
            this.cbbFl_XgBj.Dock = DockStyle.Left;
            this.cbbFl_XgBj.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // ultraPanel3
            // 
            this.ultraPanel3.Controls.Add(this.xtraTabControl2);
            this.ultraPanel3.Dock = DockStyle.Fill;
            this.xtraTabControl2.Dock = DockStyle.Fill;
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage4;
            this.xtraTabControl2.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage4});
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.edtDjWs);
            this.xtraTabPage4.Controls.Add(this.edtxs);
            this.xtraTabPage4.Controls.Add(this.label6);
            this.label6.Dock = DockStyle.Top;
            this.edtxs.Dock = DockStyle.Top;
            this.edtxs.EditValueChanged += new EventHandler(this.edtxs_EditValueChanged);
            this.edtxs.KeyPress += new KeyPressEventHandler(this.edtxs_KeyPress);
            this.edtDjWs.Dock = DockStyle.Top;
            // 
            // ScjTzForm
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(900, 600);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.ultraPanel1);
            this.Name = "ScjTzForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosed += new FormClosedEventHandler(this.ScjTzForm_FormClosed);
            ((ISupportInitialize)(this.grid)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((ISupportInitialize)(this.cmbLB)).EndInit();
            ((ISupportInitialize)(this.cmbGYFS)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(this.edtxs.Properties)).EndInit();
            ((ISupportInitialize)(this.edtDjWs)).EndInit();
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// One entry of the JSON config file. [JsonProperty] lets Json.NET fill these internal
    /// properties, which it would skip by default because they are not public.
    /// </summary>
    class Tj
    {
        [JsonProperty]
        internal string BH
        {
            get;
            set;
        }
        [JsonProperty]
        internal string GG
        {
            get;
            set;
        }
        [JsonProperty]
        internal string MC
        {
            get;
            set;
        }
        [JsonProperty]
        internal string DW
        {
            get;
            set;
        }
        /// <summary>
        /// Returns GG, which btnOk_Click reads either as "" or "z" (look up the row's own price) or
        /// as a comma list of "code@price" entries.
        /// </summary>
        internal string GetCode()
        {

            return GG;
        }
    }
}
