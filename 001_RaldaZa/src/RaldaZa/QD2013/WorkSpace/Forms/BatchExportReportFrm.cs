using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class BatchExportReportFrm : Form
    {
        private string outputPath;
        private IContainer components;
        private Label label1;
        private TextBox tbOutputPath;
        private Button btnBrowser;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// The folder chosen for export, stored exactly as set, with no check that it exists.
        /// </summary>
        public string Outputpath
        {
            get => outputPath;
            set => outputPath = value;
        }
    }
}
