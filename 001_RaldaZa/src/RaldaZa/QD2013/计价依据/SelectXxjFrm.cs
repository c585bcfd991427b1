/*
 * A modal dialog for choosing a workbook price-inquiry entry by region: a place tree loaded from a
 * JSON file under the system path drives a list box of matching entries. Picking a leaf runs
 * OnAfterSelect, which continues only when CityCause recognises the current city and the parent
 * node's text contains that province and city. LoadXxj then fills the list from GetDownLoadXxj's
 * result plus defined names that match. On Shown, Mc and Dq position the list and the tree; OK or
 * a double-click builds SelectedItem from the chosen text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Spreadsheet;

namespace RaldaZa.QD2013.计价依据
{
    public class SelectXxjFrm : Form
    {
        private QDCommon.InfoPrice selectedItem;
        private string dq;
        private string mc;
        /// <summary>
        /// 造价文件
        /// </summary>
        public QDCommon.InfoPrice SelectedItem
        {
            get { return this.selectedItem; }
            set { this.selectedItem = value; }
        }

        /// <summary>
        /// This constructor skips LoadArea, so the place tree starts empty and the list has nothing
        /// to load from.
        /// </summary>
        public SelectXxjFrm()
        {
            InitializeComponent();            
        }

        /**
         * 设置初始显示工作簿。如果该工作簿在列表中不存在，造成的结果就是没有工作簿项被默认选中
         */
        public SelectXxjFrm(string dq, string mc)
        {
            InitializeComponent();
            LoadArea();
            this.Dq = dq;
            this.Mc = mc;
        }

        public string Dq
        {
            get { return this.dq; }
            set { this.dq = value; }
        }

        public string Mc
        {
            get { return this.mc; }
            set { this.mc = value; }
        }

        /// <summary>
        /// 加载地区文件
        /// </summary>
        private void LoadArea()
        {
            string sXH = VBStructFunc.GetSysPath() + @"基础数据\省市目录ForTreeView.json";

            AjlData syFunc = new AjlData();
            
            Exception excError;
            // LoadQdPlaceTable fills and returns the tree, which replaces the field; when it
            // yields no nodes the method stops with nothing selected.
            tvArea = syFunc.LoadQdPlaceTable(sXH,this.tvArea, out excError);
            if (this.tvArea.Nodes.Count == 0)
            {
                return;
            }
            // Selecting the first root also focuses the tree; if this raises AfterSelect,
            // OnAfterSelect returns at once for a root that has children.
            tvArea.SelectedNode = this.tvArea.Nodes[0];
            this.tvArea.Select();

        }

        private void LoadXxj(string area, string county)
        {
            if (string.IsNullOrEmpty(area) || string.IsNullOrEmpty(county))
            {
                return;
            }
            List<QDCommon.InfoPrice> fwjList = new List<QDCommon.InfoPrice>();
            //驻厂多区域信息价记录在工作簿中，所以可以使用该方式获取
            var dns = WorkspaceAgent.ViewDoc.DefinedNames;
            DefinedName dn;
            QDCommon.InfoPrice xxj;
            string definedName;

            // The workbook update is ended in the outer finally, so it is released even if the
            // lookup or the name enumeration throws.
            WorkspaceAgent.ViewDoc.BeginUpdate();
            try
            {
                lboxInfoPrice.Items.Clear();
                //2020-4-28，询价稿格式为：地区地级市_地区区县_专业
                string countyWithoutEndChar = county.Substring(0, county.Length - 1);
                var ret = WorkspaceAgent.GetDownLoadXxj(area, countyWithoutEndChar);
                if(ret!=null)
                {
                    //2020-7-14 如果绑定了询价文件则无须再次查找
                    if (!lboxInfoPrice.Items.Contains(ret))
                    {
                        fwjList.Add(ret);
                    }
                }
                
                dns = WorkspaceAgent.ViewDoc.DefinedNames;
                var dnEnumerator = dns.GetEnumerator();
                while (dnEnumerator.MoveNext())
                {
                    dn = dnEnumerator.Current;
                    definedName = dn.Name;
                    // A defined name is kept only if it contains 询价稿, the area and the trimmed
                    // county as substrings anywhere; e.g. with county trimmed to "ab", a name
                    // holding "abx" also passes.
                    if (definedName.Length == 0 || !definedName.Contains("询价稿"))
                    {
                        continue;
                    }
                    //定义名形式：询价稿_地区地级市_地区区县专业
                    if (!definedName.Contains(area))
                    {
                        continue;
                    }
                    if (!definedName.Contains(countyWithoutEndChar))
                    {
                        continue;
                    }
                    xxj = new QDCommon.InfoPrice();
                    xxj.Bm = definedName;
                    xxj.Name = definedName;
                    //2020-7-14 如果绑定了询价文件则无须再次查找
                    if(lboxInfoPrice.Items.Contains(xxj))
                    {
                        continue;
                    }
                    fwjList.Add(xxj);
                }
                //上面信息是询价文件
                lboxInfoPrice.BeginUpdate();
                try
                {
                    // A non-empty result selects its first entry; otherwise only an information
                    // message is shown and the list, already cleared, stays empty.
                    if (fwjList.Count != 0)
                    {
                        lboxInfoPrice.Items.AddRange(fwjList.ToArray());
                        lboxInfoPrice.SelectedIndex = 0;
                    }
                    else
                    {
                        MessageBox.Show(
                            string.Format("当前工作簿中没有“{0}”的询价文件，系统将显示该地区对应的物价信息！", area + "_" + county),
                            "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                finally
                {
                    lboxInfoPrice.EndUpdate();
                }
            }
            finally
            {
                WorkspaceAgent.ViewDoc.EndUpdate();
            }


        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An entry must be selected; otherwise a message is shown and the dialog stays open.
            if (this.lboxInfoPrice.SelectedIndex < 0)
            {
                MessageBox.Show("未选定当前的询价造价，请选定当前询价文件！");
                return;
            }
            // A new InfoPrice takes the list item's display text as Name, and Bm is always the
            // fixed 询价稿 value; setting DialogResult closes the modal dialog.
            this.SelectedItem = new QDCommon.InfoPrice();
            this.SelectedItem.Name = this.lboxInfoPrice.SelectedItem.ToString();
            this.SelectedItem.Bm = "询价稿";
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void tvArea_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OnAfterSelect(e.Node);            
        }

        private void OnAfterSelect(TreeNode node)
        {
            // Only leaf nodes load entries; branch nodes such as the root are ignored.
            if(node.Nodes.Count!=0)
            {
                return;
            }
            string parentText = node.Parent.Text;
            var ttext = node.Text.Replace(" ", "");
            // CityName must be set and FindCityValues run before isFindCityValue, ProvinceName and
            // City are read below.
            CityCause.CityName = CommonValues.City;
            CityCause.FindCityValues();
            //只有系统支持的地区才需要实现从计算目录树上选择地区就显示对应询价文件
            if (CityCause.isFindCityValue)//当前目录树里的地区和支持的工程造价地区匹配成功
            {
                //2020-4-28
                string provinceAndCity = CityCause.ProvinceName + CityCause.City;
                // The parent node's text must contain the recognised province and city joined with
                // no separator.
                if (parentText.Contains(provinceAndCity))
                {
                    //修改xls后缀，2020-4-28
                    string county = ttext.Replace(".xlsx", "");
                    LoadXxj(parentText, county);
                }
            }

        }

        private void SelectXxjFrm_Shown(object sender, EventArgs e)
        {
            // Preselection happens only when Mc is set; LocateDq runs after LocateWj, and with an
            // empty Dq it just clears the tree selection.
            if(!string.IsNullOrEmpty(this.Mc))
            {
                LocateWj(this.Mc);
                LocateDq(this.Dq);
            }
            
        }

        private void LocateWj(string e)
        {
            this.lboxInfoPrice.ClearSelected();
            // j advances with i, so the selected index is the first item whose text equals e
            // exactly; with no match the list stays unselected.
            int i, j = 0;
            for (i = 0; i < lboxInfoPrice.Items.Count; i++)
            {
                if (lboxInfoPrice.Items[i].ToString() == e)
                {
                    lboxInfoPrice.SelectedIndex = j;
                    lboxInfoPrice.TopIndex = j;
                    break;
                }
                j++;
            }
        }

        private void LocateDq(string e)
        {
            this.tvArea.SelectedNode = null;
            if (this.tvArea.Nodes.Count == 0 || string.IsNullOrEmpty(e))
            {
                return;
            }
            var node = this.tvArea.Nodes[0];
            if (node.Nodes.Count == 0)
            {
                return;
            }
            // Only the first two underscore-separated parts are used, searched under the first
            // root: e.g. "a_b_c" selects grandchild "b" under child "a" and ignores "c".
            var slist = e.Split(new char[] { '_' });
            if (slist.Length < 2)
            {
                return;
            }
            foreach (TreeNode item in node.Nodes)
            {
                if (item.Text == slist[0])
                {
                    item.Expand();
                    foreach (TreeNode ctn in item.Nodes)
                    {
                        if (ctn.Text == slist[1])
                        {
                            this.tvArea.SelectedNode = ctn;
                            return;
                        }
                    }
                }
            }
        }

        private void lboxInfoPrice_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking applies the same check and builds the same result as btnOK_Click.
            if (this.lboxInfoPrice.SelectedIndex < 0)
            {
                MessageBox.Show("未选定当前的询价造价，请选定当前询价文件！");
                return;
            }
            this.SelectedItem = new QDCommon.InfoPrice();
            this.SelectedItem.Name = this.lboxInfoPrice.SelectedItem.ToString();
            this.SelectedItem.Bm = "询价稿";
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label label1;
        private Label label2;
        private ListBox lboxInfoPrice;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private TreeView tvArea;

        /// <summary>
        /// Designer layout: the place tree sits on the left and the list on the right; AcceptButton
        /// and CancelButton bind Enter and Esc to the two buttons, and HideSelection=false keeps
        /// the chosen place highlighted while the list has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.lboxInfoPrice = new ListBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tvArea = new TreeView();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "地区：";
            // 
            // tvArea
            // 
            this.tvArea.HideSelection = false;
            this.tvArea.Location = new Point(12, 27);
            this.tvArea.Name = "tvArea";
            this.tvArea.Size = new Size(220, 300);
            this.tvArea.TabIndex = 1;
            this.tvArea.AfterSelect += new TreeViewEventHandler(this.tvArea_AfterSelect);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(244, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "询价文件：";
            // 
            // lboxInfoPrice
            // 
            this.lboxInfoPrice.FormattingEnabled = true;
            this.lboxInfoPrice.ItemHeight = 12;
            this.lboxInfoPrice.Location = new Point(244, 27);
            this.lboxInfoPrice.Name = "lboxInfoPrice";
            this.lboxInfoPrice.Size = new Size(300, 304);
            this.lboxInfoPrice.TabIndex = 3;
            this.lboxInfoPrice.MouseDoubleClick += new MouseEventHandler(this.lboxInfoPrice_MouseDoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(388, 340);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(469, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // SelectXxjFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(556, 375);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tvArea);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lboxInfoPrice);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectXxjFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择询价文件";
            this.Shown += new EventHandler(this.SelectXxjFrm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
