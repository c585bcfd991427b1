/*
 * Lets the user choose machine-shift (机械台班) and information-price (信息价) data files and loads their
 * contents into the document. Init calls LoacationJxtb, which takes area and county from the first
 * row of the Excel file at Info.TzListPath, or else asks the user to pick them. LoadXxj then fills
 * the two file boxes from Utils.GetAllXxj, filtered by area, county and period; changing city or
 * county reruns it. OK opens each chosen file with CxXxjDbManager, replaces the matching document
 * list, records the file path in Info and reports through InfoProceFileError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using RaldaZa.QD2013.Utils.Excel;
using CxXxjDbLibrary;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    public partial class NoXxj : Form
    {
        private Document m_doc;

        /// <summary>
        /// Read by the caller after closing: Success from OK, Cancle from Cancel, otherwise
        /// unchanged.
        /// </summary>
        private InfoProceFileError informationError;

        private System.ComponentModel.IContainer components;
        private Label label7;
        private Label label3;
        private ComboBox cbxCity;
        private Label label6;
        private ComboBox cbxCounty;
        private ComboBox cbxMachineSet;
        private ComboBox cbxInfoPrice;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 计算程序
        /// </summary>
        public Document Document
        {
            get { return m_doc; }
            set { m_doc = value; }
        }

        public InfoProceFileError InfoProceFileError
        {
            get { return informationError; }
            set { informationError = value; }
        }

        public NoXxj()
        {
            InitializeComponent();

        }

        public void Init()
        {
            LoacationJxtb();
        }

        /// <summary>
        /// A county is required. "无需下载" in a box means that file is not requested, and if both
        /// boxes say so, nothing is fetched. When ZipDown.SaveData returns true, the lists are
        /// reloaded so the saved files show up as paths.
        /// </summary>
        private void DoXxjDownLoad()
        {
            if (string.IsNullOrEmpty(cbxCounty.Text))
            {
                MessageBox.Show("请先选择县(市/区)，再才能下载！", "告警提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string area = cbxCity.Text;
            string county = cbxCounty.Text;
            string machineSet = cbxMachineSet.Text;
            string infoPrice = cbxInfoPrice.Text;
            if (machineSet == "无需下载")
            {
                machineSet = "";
            }
            if (infoPrice == "无需下载")
            {
                infoPrice = "";
            }
            if (machineSet == "" && infoPrice == "")
            {
                return;
            }
            string url = Utils.XxjDownLoadUrl(area, county, machineSet, infoPrice, false);
            ZipDown down = new ZipDown();
            down.Url = url;
            if (down.SaveData())
            {
                MessageBox.Show("信息价文件下载成功");
                LoadXxj(area, county, true);
            }
        }

        /// <summary>
        /// Reloads with select set, so the boxes list local file paths rather than display labels.
        /// </summary>
        private void cbxCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            string area = cbxCity.Text;
            string county = cbxCounty.Text;
            LoadXxj(area, county, true);
        }

        /// <summary>
        /// Same reload as for the city; both handlers read the current text of both boxes.
        /// </summary>
        private void cbxCounty_SelectedIndexChanged(object sender, EventArgs e)
        {
            string area = cbxCity.Text;
            string county = cbxCounty.Text;
            LoadXxj(area, county, true);
        }

        /// <summary>
        /// Both boxes are cleared first. Candidates are items whose Area and County equal the given
        /// text exactly. For file type "33", an item passes when an engineer item with TabName
        /// equal to the item's Year has TabIndex equal to the item's Jd. Other file types need item
        /// Jd equal to Info.Jd. The same test builds both lists.
        /// </summary>
        private void LoadXxj(string area, string county, bool select = false)
        {
            cbxMachineSet.Items.Clear();
            cbxInfoPrice.Items.Clear();
            List<XxjFileItem> itemList = Utils.GetAllXxj(m_doc.Info.FileType);
            var xxjList = itemList.FindAll(x => string.Compare(x.Area, area) == 0 && string.Compare(x.County, county) == 0);
            var xxjMachineList = xxjList.FindAll(x =>
            {
                if (string.Compare(m_doc.Info.FileType, "33") == 0)
                {
                    var dwgc = m_doc.ListEngineerItem.Find(y => string.Compare(y.TabName, x.Year.ToString()) == 0);
                    return dwgc != null && dwgc.TabIndex == x.Jd;
                }

                return x.Jd == m_doc.Info.Jd;
            });

            var xxjInfoList = xxjList.FindAll(x =>
            {
                if (string.Compare(m_doc.Info.FileType, "33") == 0)
                {
                    var dwgc = m_doc.ListEngineerItem.Find(y => string.Compare(y.TabName, x.Year.ToString()) == 0);
                    return dwgc != null && dwgc.TabIndex == x.Jd;
                }
                return x.Jd == m_doc.Info.Jd;
            });

            // In select mode, each box starts with "无需下载", which OK treats as "leave this list in
            // the document unchanged".
            if (select)
            {
                cbxMachineSet.Items.Add("无需下载");
                cbxInfoPrice.Items.Add("无需下载");
            }

            // Select mode adds "无需下载" per item, plus the full RootTemp path when that file exists.
            // Otherwise it adds the label "name（date）机械台班", where date is CreateTime before its
            // first space, e.g. "2023-05-01 10:00" gives "2023-05-01".
            foreach (XxjFileItem item in xxjMachineList)
            {
                string file = DataPath.RootTemp + "/" + item.FileName;
                this.cbxMachineSet.Items.Add(select ? "无需下载" :
                    string.Format("{0}（{1}）机械台班", item.FileName, item.CreateTime.Split(' ')[0]));
                
                if (File.Exists(file))
                {
                    this.cbxMachineSet.Items.Add(select ? file :
                        string.Format("{0}（{1}）机械台班", item.FileName, item.CreateTime.Split(' ')[0]));
                }
            }

            // For file type "33", the information-price box holds at most the leading "无需下载".
            if (m_doc.Info.FileType != "33")
            {
                foreach (XxjFileItem item in xxjInfoList)
                {
                    string file = DataPath.RootTemp + "/" + item.FileName;
                    this.cbxInfoPrice.Items.Add(select ? "无需下载" :
                        string.Format("{0}（{1}）信息价", item.FileName, item.CreateTime.Split(' ')[0]));

                    if (File.Exists(file))
                    {
                        this.cbxInfoPrice.Items.Add(select ? file :
                            string.Format("{0}（{1}）信息价", item.FileName, item.CreateTime.Split(' ')[0]));
                    }
                }
            }
        }

        /// <summary>
        /// Area and county are taken from the first data row of the first sheet. A missing column,
        /// an empty sheet or a missing file leaves them empty.
        /// </summary>
        private void LoacationJxtb()
        {
            string area = string.Empty;
            string county = string.Empty;
            string releaseTime = string.Empty;
            string filePath = m_doc.Info.TzListPath;
            if (File.Exists(filePath))
            {
                var dataSet = ExcelHelper.ReadExcelHeavy(filePath);
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    var dt = dataSet.Tables[0];

                    if (dt.Columns.Contains("所属地区"))
                    {
                        area = dt.Rows.Count > 0 ? dt.Rows[0]["所属地区"].ToString() : string.Empty;
                    }

                    if (dt.Columns.Contains("所属县区"))
                    {
                        county = dt.Rows.Count > 0 ? dt.Rows[0]["所属县区"].ToString() : string.Empty;
                    }

                    if (dt.Columns.Contains("发布时间"))
                    {
                        releaseTime = dt.Rows.Count > 0 ? dt.Rows[0]["发布时间"].ToString() : string.Empty;
                    }
                }
            }

            // All four boxes are emptied, so the branches below rebuild them from scratch.
            cbxCity.Items.Clear();
            cbxCounty.Items.Clear();
            cbxMachineSet.Items.Clear();
            cbxInfoPrice.Items.Clear();
            cbxCity.Text = string.Empty;
            cbxCounty.Text = string.Empty;
            cbxMachineSet.Text = string.Empty;
            cbxInfoPrice.Text = string.Empty;
            // Without both values from the file, the user is prompted and the city list is built
            // from Utils.XxjAreaCity. City and county are preselected and the file lists loaded
            // only when Info.FileType is a city name and Info.Jsdw is one of its counties;
            // otherwise the user picks them.
            if (string.IsNullOrEmpty(area) || string.IsNullOrEmpty(county))
            {
                cbxCity.Text = m_doc.Info.Jsdw;
                MessageBox.Show("检测到当前项目未确定发布工程量清单和招标控制价文件,\n" +
                                "请选择地区与县区，以使系统根据该地区指定期信息价与机械文件进行下载", "系统提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);


                foreach (XxjCityItem xxjCity in Utils.XxjAreaCity)
                {
                    cbxCity.Items.Add(xxjCity.City);
                }

                if (cbxCity.Items.Contains(m_doc.Info.FileType))
                {
                    cbxCity.Text = m_doc.Info.FileType;
                    XxjCityItem cityItem = Utils.XxjAreaCity.Find(x =>
                        string.Compare(x.City, m_doc.Info.FileType) == 0);
                    if (cityItem != null)
                    {
                        List<string> countyList = cityItem.Countys;
                        countyList.ForEach(x => cbxCounty.Items.Add(x));
                        if (cbxCounty.Items.IndexOf(m_doc.Info.Jsdw) != -1)
                        {
                            cbxCounty.Text = m_doc.Info.Jsdw;
                            LoadXxj(m_doc.Info.FileType, m_doc.Info.Jsdw, true);
                            return;
                        }
                    }
                }
            }
            else
            {
                // Values read from the file are used directly when the area is a known city. If it
                // is not, the boxes stay empty.
                XxjCityItem item = Utils.XxjAreaCity.Find(x => string.Compare(x.City, area) == 0);
                if (item != null)
                {
                    List<string> countyList = item.Countys;
                    countyList.ForEach(x => cbxCounty.Items.Add(x));
                    cbxCity.Text = area;
                    cbxCounty.Text = county;
                    LoadXxj(area, county, true);
                }
            }
        }

        /// <summary>
        /// Empty text or "无需下载" leaves the corresponding document list untouched.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CxXxjDbManager db = null;
            try
            {
                string selMachineSet = cbxMachineSet.Text;
                string selInfoPrice = cbxInfoPrice.Text;
                if (selMachineSet == "无需下载")
                {
                    selMachineSet = "";
                }
                if (selInfoPrice == "无需下载")
                {
                    selInfoPrice = "";
                }

                if (!string.IsNullOrEmpty(selMachineSet))
                {
                    // download is true for text that is not an existing path but contains 机械台班,
                    // i.e. a display label, and such text loads nothing. Other text is cut at the
                    // first '（', e.g. "a.db（2023-05-01）机械台班" becomes "a.db". The result is tried
                    // first under RootTemp, then as a path.
                    bool download = !File.Exists(selMachineSet) && selMachineSet.Contains("机械台班");
                    if (!download)
                    {
                        selMachineSet = selMachineSet.Split('（')[0];
                        string filePath = DataPath.RootTemp + "/" + selMachineSet;
                        if (File.Exists(filePath))
                        {
                            // Replaces ListMachineSet with the file's rows and stores the path in
                            // Info.MachineSetFile. db is set to null after Close, so finally does
                            // not close it twice.
                            db = new CxXxjDbManager(filePath);
                            m_doc.ListMachineSet.Clear();
                            m_doc.ListMachineSet = db.GetMachineSetList();
                            m_doc.Info.MachineSetFile = filePath;
                            db.Close();
                            db = null;
                        }
                        else if (!File.Exists(selMachineSet))
                        {
                            MessageBox.Show("机械台班(临时)数据文件不存在!", "系统提示");
                            return;
                        }
                        else
                        {
                            db = new CxXxjDbManager(selMachineSet);
                            m_doc.ListMachineSet.Clear();
                            m_doc.ListMachineSet = db.GetMachineSetList();
                            m_doc.Info.MachineSetFile = selMachineSet;
                            db.Close();
                            db = null;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(selInfoPrice))
                {
                    // The same rules as for the machine file, keyed on 信息价 and writing
                    // ListInfoPrice and Info.InformationFile.
                    bool download = !File.Exists(selInfoPrice) && selInfoPrice.Contains("信息价");
                    if (!download)
                    {
                        selInfoPrice = selInfoPrice.Split('（')[0];
                        string filePath = DataPath.RootTemp + "/" + selInfoPrice;
                        if (File.Exists(filePath))
                        {
                            db = new CxXxjDbManager(filePath);
                            m_doc.ListInfoPrice.Clear();
                            m_doc.ListInfoPrice = db.GetInfoPriceList();
                            m_doc.Info.InformationFile = filePath;
                            db.Close();
                            db = null;
                        }
                        else if (!File.Exists(selInfoPrice))
                        {
                            MessageBox.Show("信息价(临时)数据文件不存在!", "系统提示");
                            return;
                        }
                        else
                        {
                            db = new CxXxjDbManager(selInfoPrice);
                            m_doc.ListInfoPrice.Clear();
                            m_doc.ListInfoPrice = db.GetInfoPriceList();
                            m_doc.Info.InformationFile = selInfoPrice;
                            db.Close();
                            db = null;
                        }
                    }
                }
            }
            catch
            { }
            finally
            {
                // Closes a manager left open by an exception. The empty catch swallows that
                // exception, so the dialog still closes with Success.
                if (db != null)
                    db.Close();
            }

            informationError = Actions.InfoProceFileError.Success;
            Close();
        }

        /// <summary>
        /// Fills the boxes from machine-shift files (GetAllJxtb) whose Year text equals Info.Year.
        /// Only the first engineer item containing 建筑 and the first containing 安装 count, each with
        /// MachineSet 1. Their bill names select items of type 建筑 and 装配式钢结构 by DeProject.
        /// </summary>
        private void LoadJxtb(bool select = false)
        {
            cbxMachineSet.Items.Clear();
            cbxInfoPrice.Items.Clear();
            List<JxtbFileItem> itemList = Utils.GetAllJxtb(m_doc.Info.FileType);
            var jxtbList = itemList.FindAll(x => string.Compare(x.Year.ToString(), m_doc.Info.Year) == 0);
            var dwgc = m_doc.ListEngineerItem.Find(x => x.BillName.Contains("建筑") && x.MachineSet == 1);
            var jxtbMachineList = jxtbList.FindAll(x => string.Compare(x.ProjectType, "建筑") == 0 && dwgc != null && x.DeProject == dwgc.BillName);
            var dwgc1 = m_doc.ListEngineerItem.Find(x => x.BillName.Contains("安装") && x.MachineSet == 1);
            var jxtbDeList = jxtbList.FindAll(x => string.Compare(x.ProjectType, "装配式钢结构") == 0 && dwgc1 != null && x.DeProject == dwgc1.BillName);
            
            if (select)
            {
                cbxMachineSet.Items.Add("无需下载");
            }

            // Each match adds two entries with no existence check. In select mode these are "无需下载"
            // and the RootTemp path; otherwise both are the label "name（year年month月）机械台班".
            foreach (JxtbFileItem item in jxtbMachineList)
            {
                string file = DataPath.RootTemp + "/" + item.FileName;
                this.cbxMachineSet.Items.Add(
                    select
                        ? "无需下载"
                        : string.Format("{0}（{1}年{2}月）机械台班", item.FileName, item.Year, item.JyqdTime.Month));
                
                this.cbxMachineSet.Items.Add(
                    select
                        ? file
                        : string.Format("{0}（{1}年{2}月）机械台班", item.FileName, item.Year, item.JyqdTime.Month));
            }

            foreach (JxtbFileItem item in jxtbDeList)
            {
                string file = DataPath.RootTemp + "/" + item.FileName;
                this.cbxMachineSet.Items.Add(
                    select
                        ? "无需下载"
                        : string.Format("{0}（{1}年{2}月）机械台班", item.FileName, item.Year, item.JyqdTime.Month));

                this.cbxMachineSet.Items.Add(
                    select
                        ? file
                        : string.Format("{0}（{1}年{2}月）机械台班", item.FileName, item.Year, item.JyqdTime.Month));
            }

            // Max throws if jxtbList is empty. Its result is then replaced, because tbYearT is the
            // out argument of the TryParse below.
            var tbYearT = jxtbList.Max(x =>
            {
                var year = x.Year.ToString().Split('-');
                if (year.Length > 1)
                {
                    return int.TryParse(year[1], out var _) ? int.Parse(year[1]) : 0;
                }
                return 0;
            });

            // tbYear is Info.Year parsed as an integer, or 0 when it is not a plain number, e.g.
            // "2023" gives 2023.
            var tbYear = int.TryParse(m_doc.Info.Year, out tbYearT) ? tbYearT : 0;
            // A plain year such as "2023" has no '-', so yearNum is 0. For text with '-', yearNum
            // is tbYear minus the part before the first '-'.
            var yearNum = m_doc.Info.Year.Contains('-') ? tbYear - int.Parse(m_doc.Info.Year.Split('-')[0]) : 0;
            // jd comes from the first character of Info.Jd only, e.g. "3..." gives 3. An empty Jd
            // makes Substring throw.
            var jd = DataConvert.ToInt32(m_doc.Info.Jd.Substring(0, 1));
            // Keeps price items whose Year converts to yearNum and whose Jd converts to jd;
            // xxjInfoList repeats the jd test on that result.
            var xxjList = Utils.GetAllXxj(m_doc.Info.FileType).FindAll(x => Math.Abs(DataConvert.ToInt32(x.Year) - yearNum) == 0 && DataConvert.ToInt32(x.Jd) == jd);
            var xxjInfoList = xxjList.FindAll(x => DataConvert.ToInt32(x.Jd) == jd);

            // For file type "33", the building item must also have TabName equal to yearNum; other
            // types take the first building item with MachineSet 1.
            var dwgc2 = m_doc.Info.FileType == "33"
                ? m_doc.ListEngineerItem.ToList().Find(x => DataConvert.ToInt32(x.TabName) == yearNum && x.BillName.Contains("建筑") && x.MachineSet == 1)
                : m_doc.ListEngineerItem.Find(x => x.BillName.Contains("建筑") && x.MachineSet == 1);

            // Matching price items of type 建筑 feed the machine box. Info prices are added only for
            // types other than "33", with the same label-or-path rule as LoadXxj.
            if (dwgc2 != null)
            {
                var xxjMachineList = xxjList.FindAll(x => string.Compare(x.ProjectType, "建筑") == 0 && dwgc2 != null && x.DeProject == dwgc2.BillName);
                foreach (XxjFileItem item in xxjMachineList)
                {
                    string file = DataPath.RootTemp + "/" + item.FileName;
                    this.cbxMachineSet.Items.Add(select
                        ? "无需下载"
                        : string.Format("{0}（{1}）机械台班", item.FileName, item.CreateTime.Split(' ')[0]));
                    if (File.Exists(file))
                    {
                        this.cbxMachineSet.Items.Add(select
                            ? file
                            : string.Format("{0}（{1}）机械台班", item.FileName, item.CreateTime.Split(' ')[0]));
                    }
                }

                if (m_doc.Info.FileType != "33")
                {
                    foreach (XxjFileItem item in xxjInfoList)
                    {
                        string file = DataPath.RootTemp + "/" + item.FileName;
                        this.cbxInfoPrice.Items.Add(select
                            ? "无需下载"
                            : string.Format("{0}（{1}）信息价", item.FileName, item.CreateTime.Split(' ')[0]));
                        if (File.Exists(file))
                        {
                            this.cbxInfoPrice.Items.Add(select
                                ? file
                                : string.Format("{0}（{1}）信息价", item.FileName, item.CreateTime.Split(' ')[0]));
                        }
                    }
                }
            }

            // The installation item selects 装配式钢结构 price items, and these go only into the machine
            // box.
            var dwgc3 = m_doc.Info.FileType == "33"
                ? m_doc.ListEngineerItem.ToList().Find(x => DataConvert.ToInt32(x.TabName) == yearNum && x.BillName.Contains("安装") && x.MachineSet == 1)
                : m_doc.ListEngineerItem.Find(x => x.BillName.Contains("安装") && x.MachineSet == 1);

            if (dwgc3 != null)
            {
                var xxjDeList = xxjList.FindAll(x => string.Compare(x.ProjectType, "装配式钢结构") == 0 && dwgc3 != null && x.DeProject == dwgc3.BillName);

                foreach (XxjFileItem item in xxjDeList)
                {
                    string file = DataPath.RootTemp + "/" + item.FileName;
                    this.cbxMachineSet.Items.Add(select
                        ? "无需下载"
                        : string.Format("{0}（{1}）机械台班", item.FileName, item.CreateTime.Split(' ')[0]));
                    if (File.Exists(file))
                    {
                        this.cbxMachineSet.Items.Add(select
                            ? file
                            : string.Format("{0}（{1}）机械台班", item.FileName, item.CreateTime.Split(' ')[0]));
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Tells the caller nothing was loaded; the document lists are not touched on this
            // path.
            informationError = Actions.InfoProceFileError.Cancle;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label7 = new Label();
            this.cbxCity = new ComboBox();
            this.label3 = new Label();
            this.cbxCounty = new ComboBox();
            this.label6 = new Label();
            this.cbxMachineSet = new ComboBox();
            this.cbxInfoPrice = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 23);
            this.label7.Name = "label7";
            this.label7.Text = "地区：";
            this.cbxCity.Location = new System.Drawing.Point(120, 20);
            this.cbxCity.Name = "cbxCity";
            this.cbxCity.Size = new System.Drawing.Size(260, 20);
            this.cbxCity.SelectedIndexChanged += new EventHandler(this.cbxCity_SelectedIndexChanged);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 58);
            this.label3.Name = "label3";
            this.label3.Text = "县(市/区)：";
            this.cbxCounty.Location = new System.Drawing.Point(120, 55);
            this.cbxCounty.Name = "cbxCounty";
            this.cbxCounty.Size = new System.Drawing.Size(260, 20);
            this.cbxCounty.SelectedIndexChanged += new EventHandler(this.cbxCounty_SelectedIndexChanged);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 93);
            this.label6.Name = "label6";
            this.label6.Text = "机械台班/信息价：";
            this.cbxMachineSet.Location = new System.Drawing.Point(120, 90);
            this.cbxMachineSet.Name = "cbxMachineSet";
            this.cbxMachineSet.Size = new System.Drawing.Size(260, 20);
            this.cbxInfoPrice.Location = new System.Drawing.Point(120, 125);
            this.cbxInfoPrice.Name = "cbxInfoPrice";
            this.cbxInfoPrice.Size = new System.Drawing.Size(260, 20);
            this.btnOK.Location = new System.Drawing.Point(200, 165);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(300, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(400, 210);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbxCity);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbxCounty);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbxMachineSet);
            this.Controls.Add(this.cbxInfoPrice);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoXxj";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "信息价文件";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
