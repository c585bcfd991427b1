/*
 * A Windows Forms user control that holds material data rows. It keeps a map from each CDataRow to
 * a list of related CDataRow, a list of field name strings, a full list of material rows and a
 * selected value. Each is exposed through a plain get/set property that stores and returns the
 * same reference without copying or checking it. Its child controls are a list box, a panel, two
 * radio buttons and a check box. Dispose releases the components container before disposing the
 * base control.
 */
using RaldaZa.QD2013.Excel.Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    public class ExcelMaterialData材料汇总 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Null until Datas is set. Lookups use whatever equality CDataRow defines, so two rows
        /// count as one key only if that equality says they are equal.
        /// </summary>
        System.Collections.Generic.Dictionary<CDataRow, List<CDataRow>> _datas = default(System.Collections.Generic.Dictionary<CDataRow, List<CDataRow>>);
        System.Collections.Generic.List<string> _fields = default(System.Collections.Generic.List<string>);
        System.Collections.Generic.List<CDataRow> _allMaterials = default(System.Collections.Generic.List<CDataRow>);
        /// <summary>
        /// Typed as object, so anyone reading SelectData must cast to whatever type was stored.
        /// </summary>
        object _selectData;
        /// <summary>
        /// Private and reached only through private properties, so only code inside this class can
        /// set this field and _replaceField.
        /// </summary>
        string _hzClInsteadValue;
        String _replaceField = default(String);
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lbMaterials;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbMached;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.CheckBox cbDifferentValue;
      
        
        /// <summary>
        /// The setter keeps the caller's dictionary itself, so later changes the caller makes
        /// through that reference are seen here, and the reverse.
        /// </summary>
        public System.Collections.Generic.Dictionary<CDataRow, List<CDataRow>> Datas
        {
            get
            {
                return this._datas;
            }
            set
            {
                this._datas = value;
            }
        }
        public System.Collections.Generic.List<string> Fields
        {
            get
            {
                return this._fields;
            }
            set
            {
                this._fields = value;
            }
        }
        public System.Collections.Generic.List<CDataRow> AllMaterials
        {
            get
            {
                return this._allMaterials;
            }
            set
            {
                this._allMaterials = value;
            }
        }

        public object SelectData
        {
            get
            {
                return this._selectData;
            }
            set
            {
                this._selectData = value;
            }
        }
        private string HzClInsteadValue
        {
            get
            {
                return this._hzClInsteadValue;
            }
            set
            {
                this._hzClInsteadValue = value;
            }
        }
        private String ReplaceField
        {
            get
            {
                return this._replaceField;
            }
            set
            {
                this._replaceField = value;
            }
        }


        /// <summary>
        /// Takes the same five values, in the same order, as InitData.
        /// </summary>
        public ExcelMaterialData材料汇总(System.Collections.Generic.List<CDataRow> excelMaterials, System.Collections.Generic.Dictionary<CDataRow, System.Collections.Generic.List<CDataRow>> datas, System.Collections.Generic.List<string> fields, string hzClInsteadValue, string replaceField) {
        }

        private void InitData(System.Collections.Generic.List<CDataRow> excelMaterials, System.Collections.Generic.Dictionary<CDataRow, List<CDataRow>> datas, System.Collections.Generic.List<string> fields, string hzClInsteadValue, string replaceField) {
        }

        public void BindAllDatas() {
        }

        private void BindMatchedMaterial()
        {
        }

        private void BindAllMaterials()
        {
        }

        private void BindMaterials(System.Collections.Generic.List<CDataRow> datas) {
        }

        private void RebindData_Event(object sender, EventArgs e)
        {
        }

        private void lbMaterials_DoubleClick(object sender, EventArgs e)
        {

        }

        
        /// <summary>
        /// Child components are released only when disposing is true. The null check covers a
        /// control with no designer components, and base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        private void InitializeComponent() {
        }
    }
}
