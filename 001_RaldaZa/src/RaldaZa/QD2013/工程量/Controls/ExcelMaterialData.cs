/*
 * Lets the user pick one material row and stores its values in SelectData for the host window to
 * read. The constructor only stores the current row, the column list and the candidate rows, so
 * nothing is listed until BindAllDatas runs or a radio button or the check box changes. Two
 * binding paths feed lbMaterials. One binds every row, cut down to the listed columns. The other
 * binds only the rows whose FileName_Row equals the current row's FileType. A double-click turns
 * the selected row into a flat object array whose layout depends on cbDifferentValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Excel.Core;

namespace RaldaZa.QD2013.工程量.Controls
{
    public class ExcelMaterialData : UserControl
    {
        private 工程量.Helps.RowData rowData;
        private List<string> fields;
        private List<CDataRow> excelMaterials;
        /// <summary>
        /// Holds the result of the last double-click on a list item and stays null until one
        /// happens.
        /// </summary>
        private object selectData;
        private string _FxGcl;

        /// <summary>
        /// 当前定额行
        /// </summary>
        public 工程量.Helps.RowData RowData
        {
            get
            {
                return rowData;
            }
            set
            {
                rowData = value;
            }
        }
        /// <summary>
        /// 列集合（值、名称）
        /// </summary>
        public List<string> Fields
        {
            get
            {
                return fields;
            }
            set
            {
                fields = value;
            }
        }
        /// <summary>
        /// 所有人材机数据行（AllXmItems：项目分析文件指标）
        /// </summary>
        public List<CDataRow> AllXmItems
        {
            get
            {
                return excelMaterials;
            }
            set
            {
                excelMaterials = value;
            }
        }
        
        /// <summary>
        /// 因为该实例是在主窗口上的一个控件，所以不能用返回结果的方式。
        /// </summary>
        public object SelectData
        {
            get { return selectData; }
            set { selectData = value; }
        }

        public string FxGcl
        {
            get
            {
                return _FxGcl;
            }
            set
            {
                _FxGcl = value;
            }
        }

        /// <summary>
        /// 构造函数：参数1：当前定额行，参数2：人材机指标行，即同一个指标的各子指标行，参数3：列集合
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="excelMaterials"></param>
        /// <param name="fields"></param>
        public ExcelMaterialData(工程量.Helps.RowData rowData, List<CDataRow> excelMaterials, List<string> fields)
        {
            InitializeComponent();
            // InitData only stores the three references; lbMaterials stays empty until a bind
            // method runs.
            this.InitData(rowData, excelMaterials, fields);
        }

        private void InitData(工程量.Helps.RowData rowData, List<CDataRow> excelMaterials, List<string> fields)
        {
            this.RowData = rowData;
            this.Fields = fields;
            this.AllXmItems = excelMaterials;
        }

        /// <summary>
        /// 将所有指标绑定到lbMaterials列表。
        /// </summary>
        public void BindAllDatas()
        {
            // Always binds the full set, whatever the state of rbMached at the time.
            this.BindAllMaterials();
        }

        private void BindMatchedMaterial()
        {
            // A row counts as matched only when its FileName_Row equals this FileType exactly.
            // These rows are passed on as they are, without being cut down to Fields.
            string xmType = this.rowData.FileType;
            List<CDataRow> datas;
            if (this.AllXmItems != null)
            {
                datas = this.AllXmItems.Where(p => p.FileName_Row == xmType).ToList();
            }
            else
            {
                datas = null;
            }
            this.BindMaterials(datas);
        }

        private void BindAllMaterials()
        {
            // Each row is copied into a new CDataRow that keeps only the keys listed in fields.
            // For example, with fields {Name, Price} a row {Name, Price, Unit} becomes {Name,
            // Price}. A row with no listed key is still added, as an empty row.
            List<CDataRow> datas = new List<CDataRow>();
            foreach (var dr in this.AllXmItems)
            {
                CDataRow newDr = new CDataRow();
                foreach (var item in dr)
                {
                    if (this.fields.Contains(item.Key))
                        newDr[item.Key] = item.Value;
                }
                datas.Add(newDr);
            }

            this.BindMaterials(datas);
        }


        private void BindMaterials(List<CDataRow> datas)
        {
            this.lbMaterials.DataSource = Common.BuildMatchedLabours(datas, this.Fields);
            // DisplayMember is set after DataSource, so each item shows its "_DisplayMember"
            // member.
            this.lbMaterials.DisplayMember = "_DisplayMember";
        }


        /// <summary>
        /// 当双选框和复选框的状态变化时，需要重新绑定ListBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RebindData_Event(object sender, EventArgs e)
        {
            // Only rbMached and cbDifferentValue are wired to this handler. Checking rbAll
            // unchecks rbMached in the same panel, which raises rbMached's CheckedChanged and so
            // lands here too.
            if (this.rbMached.Checked)
            {
                this.BindMatchedMaterial();
            }
            else
            {
                this.BindAllMaterials();
            }
        }

        private void lbMaterials_DoubleClick(object sender, EventArgs e)
        {
            if (this.lbMaterials.SelectedItem != null)
            {
                // The cast relies on the bound items being CDataRow instances.
                CDataRow dataRow = (CDataRow)this.lbMaterials.SelectedItem;

                if (this.cbDifferentValue.Checked)
                {
                    // Pairs values by position: even slots hold the current row's value at index
                    // i, and odd slots hold the picked row's value for fields[i]. With two fields
                    // the array is [Values[0], pick[f0], Values[1], pick[f1]]. RowData.Values
                    // therefore needs at least fields.Count entries, in the same order as fields.
                    object[] datas = new object[this.fields.Count * 2];
                    for (int i = 0; i < this.fields.Count; i++)
                    {
                        datas[i * 2] = this.RowData.Values[i];
                        datas[i * 2 + 1] = dataRow[fields[i]];
                    }

                    this.SelectData = datas;
                }
                else
                {
                    // Without the check box, the picked row's values are taken in the row's own
                    // order, with no pairing.
                    this.SelectData = dataRow.ValueCollection.ToArray();
                }

            }
        }

        private System.ComponentModel.IContainer components = null;
        private ListBox lbMaterials;
        private Panel panel1;
        private RadioButton rbMached;
        private RadioButton rbAll;
        private CheckBox cbDifferentValue;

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
            this.lbMaterials = new ListBox();
            this.panel1 = new Panel();
            this.rbMached = new RadioButton();
            this.rbAll = new RadioButton();
            this.cbDifferentValue = new CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.lbMaterials.Name = "lbMaterials";
            this.lbMaterials.DoubleClick += new EventHandler(this.lbMaterials_DoubleClick);
            this.rbMached.Name = "rbMached";
            this.rbMached.CheckedChanged += new EventHandler(this.RebindData_Event);
            this.rbAll.Name = "rbAll";
            this.cbDifferentValue.Name = "cbDifferentValue";
            this.cbDifferentValue.CheckedChanged += new EventHandler(this.RebindData_Event);
            this.panel1.Name = "panel1";
            this.panel1.Controls.Add(this.rbMached);
            this.panel1.Controls.Add(this.rbAll);
            this.panel1.Controls.Add(this.cbDifferentValue);
            this.Controls.Add(this.lbMaterials);
            this.Controls.Add(this.panel1);
            this.Name = "ExcelMaterialData";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
