/*
 * Shows a dialog for choosing a template by ration and pricing type. Init selects the first
 * ration, whose change handler reloads the list. For a dual-limit DoubleStr it then sets and locks
 * the pricing type, which reloads the list again through the other handler. LoadTemplates filters
 * the catalog by ration, pricing type and the "整体建设" or "政府监管" mode, may ask for a standard DLL
 * for types 31 and 33, and fills cbxTemplates with shortened names. Type 44 gets only
 * "通用安装工程（天津消纳）". OK needs a selected template and stores Success in TemplatesError, and Cancel
 * stores Cancle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    public partial class NoTemplates : Form
    {
        private Document m_doc;

        /// <summary>
        /// Set only by the button handlers, so closing the window another way leaves it as it was.
        /// </summary>
        private TemplatesError templatesError;

        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label label2;
        /// <summary>
        /// Holds display names after the dash rule in LoadTemplates, not full catalog names.
        /// </summary>
        private ComboBox cbxTemplates;
        private Label label5;
        private ComboBox cbxRation;
        private ComboBox cbxPriceModel;
        private Label label4;
        private CheckBox chkSaveOtherFee;

        /// <summary>
        /// 计算程序
        /// </summary>
        public Document Document
        {
            get { return m_doc; }
            set { m_doc = value; }
        }

        public TemplatesError TemplatesError
        {
            get { return templatesError; }
            set { templatesError = value; }
        }

        public NoTemplates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting SelectedIndex fires cbxRation_SelectedIndexChanged, which runs LoadTemplates
        /// with whatever price model is current at that moment. DoubleStr is split without a null
        /// check.
        /// </summary>
        public void Init()
        {
            // m_doc must already be set, because the handler fired here reads m_doc.Info before
            // the null check below. No pricing type is selected yet, so this first load passes an
            // empty jjlx and matches only catalog entries whose Jjlx is empty.
            cbxRation.SelectedIndex = 0;
            if (Document != null)
            {
                string doubleStr = Document.DoubleStr;
                string[] doublelist = doubleStr.Split(',');
                // A comma in DoubleStr marks dual-limit pricing. If the first segment contains
                // "监规" or "规监" it is the building model, otherwise the steel-structure model. The
                // model is then locked.
                if (doublelist.Length > 1)
                {
                    cbxPriceModel.Text = "建筑工程双限量计价";
                    // For example, DoubleStr "监规A,B" splits into two segments, the first contains
                    // "监规", and the building model stays selected.
                    var isJg = doublelist[0].IndexOf("监规") > -1 || doublelist[0].IndexOf("规监") > -1;
                    if (!isJg)
                    {
                        cbxPriceModel.Text = "装配式钢结构双限量计价";
                    }
                    // Each Text assignment on this drop-down list selects the matching item and
                    // fires cbxPriceModel_SelectedIndexChanged, so the list is rebuilt for the
                    // final model.
                    cbxPriceModel.Enabled = false;
                }
            }
        }

        private void cbxPriceModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both handlers pass select as true, so a reload caused by the user also picks the
            // first template.
            LoadTemplates(cbxRation.Text, cbxPriceModel.Text, true);
        }

        private void cbxRation_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadTemplates(cbxRation.Text, cbxPriceModel.Text, true);
        }

        /// <summary>
        /// Predicate for List.Exists: true only for the exact name "化学灌缝".
        /// </summary>
        private bool FindKey(string x)
        {
            return x == "化学灌缝";
        }

        /// <summary>
        /// Rebuilds the template list for the given ration and pricing type, split into "整体建设" and
        /// "政府监管" groups. An empty catalog leaves the list cleared.
        /// </summary>
        private void LoadTemplates(string ration, string jjlx, bool select = false)
        {
            // Clearing drops the previous choice, so SelectedItem stays null until an item is
            // selected again.
            cbxTemplates.Items.Clear();
            // The catalog is fetched again on every reload, keyed by FileType and Year.
            List<TemplateInfoItem> listTemplateInfo =
                Utils.GetAllTemplates(m_doc.Info.FileType, m_doc.Info.Year.ToString());
            if (!listTemplateInfo.Any())
            {
                return;
            }

            // Unlike Init, this searches the whole DoubleStr rather than only its first segment.
            var isJg = m_doc.DoubleStr.IndexOf("监规") > -1 || m_doc.DoubleStr.IndexOf("规监") > -1;

            // A template matches only when Ration and Jjlx equal the arguments exactly, compared
            // with the culture-sensitive, case-sensitive string.Compare.
            var overall = listTemplateInfo.FindAll(p => string.Compare(p.Ration, ration) == 0
                               && string.Compare(p.Jsms, "整体建设") == 0 && string.Compare(p.Jjlx, jjlx) == 0);

            var hqmsList = listTemplateInfo.FindAll(p => string.Compare(p.Ration, ration) == 0
                                                         && string.Compare(p.Jsms, "政府监管") == 0 && string.Compare(p.Jjlx, jjlx) == 0);
            if (jjlx == "建筑工程双限量计价")
            {
                if (!isJg)
                {
                    // Uses the same filter as hqmsList, reduced to names so that FindKey can test
                    // them.
                    var listStr = listTemplateInfo.Where(p => string.Compare(p.Ration, ration) == 0
                        && string.Compare(p.Jsms, "政府监管") == 0 && string.Compare(p.Jjlx, jjlx) == 0)
                        .Select(x => x.Name)
                        .ToList();

                    // For types 31 and 33, when the standard file is absent and a "政府监管" template
                    // named "化学灌缝" exists, the user is asked for one of five DLL names. That file
                    // is copied to qdStandard2Path. File.Copy does not overwrite, which the
                    // existence check above allows.
                    if ((m_doc.Info.FileType == "31" || m_doc.Info.FileType == "33") && !File.Exists(Utils.qdStandard2Path) && listStr.Exists(FindKey))
                    {
                        OpenFileDialog ofd = new OpenFileDialog();
                        ofd.Filter = "文件(*.dll)|*.dll";

                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            var filePath = ofd.FileName;
                            if (string.Compare(Path.GetFileName(filePath), "大气污染治理工程.dll") != 0
                                && string.Compare(Path.GetFileName(filePath), "长输管道工程.dll") != 0
                                && string.Compare(Path.GetFileName(filePath), "电力设施.dll") != 0
                                && string.Compare(Path.GetFileName(filePath), "交通建设工程.dll") != 0
                                && string.Compare(Path.GetFileName(filePath), "新能源发电工程.dll") != 0)
                            {
                                // A wrong file name only shows this message. Nothing is copied and
                                // loading continues.
                                MessageBox.Show("模板不正确，建议检查后重新导入！", "模板提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                File.Copy(filePath, Utils.qdStandard2Path);
                            }
                        }
                        else
                        {
                            // Declining only shows a message. Template loading continues either
                            // way.
                            MessageBox.Show("未导入定额依据模板文件，系统无法正常执行程序，请联系客服寻求解决方案！", "模板提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }

            // Type 44 offers only "通用安装工程（天津消纳）", and choosing it sets chkSaveOtherFee. Every
            // other type offers all templates except that one.
            if (string.Compare(m_doc.Info.FileType, "44") != 0)
            {
                // The "整体建设" group is added before the "政府监管" group, so in select mode the first
                // template comes from it when it has one.
                if (overall.Count > 0)
                {
                    foreach (var item in overall)
                    {
                        if (string.Compare(item.Name, "通用安装工程（天津消纳）") == 0)
                        {
                            continue;
                        }
                        // A name with exactly one dash shows the part after it, so "A-B" becomes
                        // "B". Names with no dash or with several dashes show the part before the
                        // first dash, so "A-B-C" becomes "A".
                        var strArray = item.Name.Split('-');
                        cbxTemplates.Items.Add(strArray.Length == 2 ? strArray[1] : strArray[0]);
                    }
                }

                if (hqmsList.Count > 0)
                {
                    foreach (var item in hqmsList)
                    {
                        if (string.Compare(item.Name, "通用安装工程（天津消纳）") == 0)
                        {
                            continue;
                        }
                        var strArray = item.Name.Split('-');
                        cbxTemplates.Items.Add(strArray.Length == 2 ? strArray[1] : strArray[0]);
                    }
                }
            }
            else
            {
                if (overall.Count > 0)
                {
                    foreach (var item in overall)
                    {
                        // Only the first matching entry of each group is added, so type 44 ends
                        // with zero, one or two entries. When neither group has it, the list stays
                        // empty and OK refuses.
                        if(string.Compare(item.Name, "通用安装工程（天津消纳）") != 0)
                        { 
                            continue;
                        }
                        var strArray = item.Name.Split('-');
                        cbxTemplates.Items.Add(strArray.Length == 2 ? strArray[1] : strArray[0]);
                        // This only ever sets the box. Nothing in LoadTemplates clears it, so it
                        // stays checked through later reloads.
                        chkSaveOtherFee.Checked = true;
                        break;
                    }
                }

                if (hqmsList.Count > 0)
                {
                    foreach (var item in hqmsList)
                    {
                        if (string.Compare(item.Name, "通用安装工程（天津消纳）") != 0)
                        {
                            continue;
                        }
                        var strArray = item.Name.Split('-');
                        cbxTemplates.Items.Add(strArray.Length == 2 ? strArray[1] : strArray[0]);
                        chkSaveOtherFee.Checked = true;
                        break;
                    }
                }
            }


            // The first template is auto-selected only in select mode.
            if (cbxTemplates.Items.Count > 0 && select)
            {
                // Setting Text on a drop-down list selects the matching item, which gives
                // btnOK_Click a non-null SelectedItem without any user action.
                cbxTemplates.Text = cbxTemplates.Items[0].ToString();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Null when the rebuilt list is empty, for example after an empty catalog or a type 44
            // catalog without the special template.
            if (cbxTemplates.SelectedItem == null)
            {
                MessageBox.Show("请选择模板文件", "友情提示");
                return;
            }

            templatesError = Actions.TemplatesError.Success;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            templatesError = Actions.TemplatesError.Cancle;
            Close();
        }

        /// <summary>
        /// All three combo boxes are drop-down lists, so Text can take only one of their items.
        /// Their SelectedIndexChanged handlers are wired here, before Init runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.label4 = new Label();
            this.cbxRation = new ComboBox();
            this.label5 = new Label();
            this.cbxPriceModel = new ComboBox();
            this.label2 = new Label();
            this.cbxTemplates = new ComboBox();
            this.chkSaveOtherFee = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label4.Name = "label4";
            this.label4.Text = "定额：";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 15);
            this.cbxRation.Name = "cbxRation";
            this.cbxRation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxRation.Items.AddRange(new object[] { "房屋建筑与装饰工程", "通用安装工程", "市政工程", "园林绿化工程" });
            this.cbxRation.Location = new System.Drawing.Point(90, 12);
            this.cbxRation.Size = new System.Drawing.Size(250, 20);
            this.cbxRation.SelectedIndexChanged += new EventHandler(this.cbxRation_SelectedIndexChanged);
            this.label5.Name = "label5";
            this.label5.Text = "计价类型：";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 45);
            this.cbxPriceModel.Name = "cbxPriceModel";
            this.cbxPriceModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxPriceModel.Items.AddRange(new object[] { "一般计价", "建筑工程双限量计价", "装配式钢结构双限量计价" });
            this.cbxPriceModel.Location = new System.Drawing.Point(90, 42);
            this.cbxPriceModel.Size = new System.Drawing.Size(250, 20);
            this.cbxPriceModel.SelectedIndexChanged += new EventHandler(this.cbxPriceModel_SelectedIndexChanged);
            this.label2.Name = "label2";
            this.label2.Text = "模板：";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 75);
            this.cbxTemplates.Name = "cbxTemplates";
            this.cbxTemplates.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxTemplates.Location = new System.Drawing.Point(90, 72);
            this.cbxTemplates.Size = new System.Drawing.Size(250, 20);
            this.chkSaveOtherFee.Name = "chkSaveOtherFee";
            this.chkSaveOtherFee.Text = "单独取费";
            this.chkSaveOtherFee.AutoSize = true;
            this.chkSaveOtherFee.Location = new System.Drawing.Point(90, 102);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new System.Drawing.Point(184, 132);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(265, 132);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(352, 167);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbxRation);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbxPriceModel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxTemplates);
            this.Controls.Add(this.chkSaveOtherFee);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "NoTemplates";
            this.Text = "模板文件";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// InitializeComponent never assigns components, so only base.Dispose does work here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
