using System.Windows.Forms;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.WorkSpace.AppAction;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class AboutForm : Form
    {
		/// <summary>
		/// Starts empty, so code that reads it must handle the empty case.
		/// </summary>
		string splxml = "";

        private Button button1;
        private PictureBox pictureBox1;

        public AboutForm()
        {
            // The designer controls; the details written over the picture are the program's name and version.
            InitializeComponent();
            _details = RaldaZa.Framework.AppManager.AppInfo.VersionText;
        }
       
    }
}
