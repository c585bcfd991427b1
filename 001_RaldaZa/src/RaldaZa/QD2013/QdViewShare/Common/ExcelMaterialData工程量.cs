/*
 * Lists Excel rows in a ListBox so the user can pick the one to link to a RowData, and writes the
 * pick back into that RowData. The constructor only stores the row, the candidate rows and the
 * field list; BindAllDatas must be called afterwards to fill the list. Check changes go through
 * RebindData_Event, which shows the matched rows, all rows, or rows of the same business type. A
 * double-click stores the chosen row as the only matched row, records it in SelectData and closes
 * the hosting form with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    public partial class ExcelMaterialData工程量 : UserControl
    {
        public ExcelMaterialData工程量(RowData rowData, List<CDataRow> excelMaterials, List<string> fields)
        {
            InitializeComponent();
            InitData(rowData, excelMaterials, fields);
        }

        private RowData _rowData;

        private void InitData(RowData rowData, List<CDataRow> excelMaterials, List<string> fields)
        {
            RowData = rowData;

            Fields = fields;
            AllXmItems = excelMaterials;
        }

        public RowData RowData
        {
            get { return _rowData; }
            set { _rowData = value; }
        }

        private List<string> _selectFields;
        public List<string> Fields
        {
            get { return _selectFields; }
            set { _selectFields = value; }
        }

        private List<CDataRow> _allXmItems;
        public List<CDataRow> AllXmItems
        {
            get { return _allXmItems; }
            set { _allXmItems = value; }
        }

        private object _selectData;
        public object SelectData
        {
            get { return _selectData; }
            set { _selectData = value; }
        }

        private string _fxGcl;
        public string FxGcl
        {
            get { return _fxGcl; }
            set { _fxGcl = value; }
        }

        /// <summary>
        /// Binds the matched rows and then all rows, so the list ends up showing every candidate.
        /// SelectData takes the current selection and FxGcl comes from the row's analysis item.
        /// RowData must be set, since it is dereferenced here.
        /// </summary>
        public void BindAllDatas()
        {
            this.cbDifferentValue.CheckedChanged += RebindData_Event;
            this.rbMached.CheckedChanged += RebindData_Event;
            this.rbAll.CheckedChanged += RebindData_Event;

            BindMatchedMaterial();
            BindAllMaterials();
        }

        private void BindMatchedMaterial()
        {
            BindMaterials(RowData.MatchedExcelData._(p => p._should(d => d != null)));
        }

        private void BindAllMaterials()
        {
            BindMaterials(AllXmItems._(p => p._should(d => d != null)));
            SelectData = this.lbMaterials.SelectedValue;
            FxGcl = RowData.FxColumnData._()._(p => p.JSS);
        }

        /// <summary>
        /// Clearing DataSource first makes the ListBox rebind even when the same list instance is
        /// passed again. With ValueMember null, SelectedValue is the bound CDataRow itself, which
        /// the double-click handler casts back.
        /// </summary>
        private void BindMaterials(List<CDataRow> datas)
        {
            this.lbMaterials.DataSource = null;
            this.lbMaterials.DataSource = datas;
            this.lbMaterials.DisplayMember = Fields._(p => p.FirstOrDefault());
            lbMaterials.ValueMember = null;
        }

        /// <summary>
        /// Chooses the view from the current Checked states rather than from sender. The matched
        /// branch binds MatchedExcelData as is, without the null-row filter that
        /// BindMatchedMaterial applies.
        /// </summary>
        private void RebindData_Event(object sender, EventArgs e)
        {
            if (rbMached.Checked)
                BindMaterials(RowData.MatchedExcelData);
            else
                if (rbAll.Checked)
                    BindAllMaterials();
                else
                {
                    var xmType = RowData.ExcelColumnData._(p => Utils.Excel.ExcelHelper.GetBtTypeFromSerialNum((p.SerialNum)));//匹配分项与Excel行的业务目录做对比
                    BindMaterials(this.AllXmItems.Where(p => Utils.Excel.ExcelHelper.GetBtTypeFromSerialNum(p.SerialNum) == xmType).ToList());
                }
        }

        private void lbMaterials_DoubleClick(object sender, EventArgs e)
        {
            this.Refresh();
            if (this.lbMaterials.SelectedValue != null)
            {
                RowData.MatchedExcelData = new List<CDataRow>() { this.lbMaterials.SelectedValue as CDataRow };
                SelectData = lbMaterials.SelectedValue;
                this.rbMached.Checked = true;
                this.Refresh();
            }
            // The parent form closes with OK whether or not a row was selected. Only the branch
            // above changes MatchedExcelData and SelectData.
            this.ParentForm.DialogResult = DialogResult.OK;
            this.ParentForm.Close();

        }
    }
}
