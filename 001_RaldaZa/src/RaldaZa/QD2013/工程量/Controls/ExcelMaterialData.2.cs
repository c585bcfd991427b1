/*
 * A user control's state for showing Excel material data: a row record borrowed from the update
 * form, header names, data rows, a source object and the current name. It also holds a list box,
 * two radio buttons and a check box.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using RaldaZa.QD2013.Excel.Core;

namespace RaldaZa.QD2013.工程量.Controls {
    public class ExcelMaterialData : UserControl {
        private RaldaZa.QD2013.工程量.右键菜单窗体.UpdataGclForm.RowData rowData;
        private List<string> headers;
        private List<CDataRow> rows;
        private object source;
        private string currentName;
        private System.ComponentModel.IContainer components;
        private ListBox listBox1;
        private Panel panel1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private CheckBox checkBox1;
    }
}
