/*
 * A WinForms form holding a three-column ListView, dataListView, and OK and Cancel buttons, with
 * an IContainer for its components.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.Framework.Common;

namespace QdAnalyzeReport
{
    public class DataFrm : Form
    {
        private IContainer components;
        private ListView dataListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button okButton;
        private Button cancelButton;
    }
}
