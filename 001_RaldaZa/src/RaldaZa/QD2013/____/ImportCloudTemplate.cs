using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceModel;

namespace RaldaZa.QD2013.取费设置
{
    public class ImportCloudTemplate : Form
    {
        /// <summary>
        /// Public mutable list. Callers read the imported templates from here after the form
        /// closes.
        /// </summary>
        public List<IMemento> mementos;
        
        /// <summary>
        /// The SOAP header is created once per form and reused for every call made by yunClient.
        /// </summary>
        private WSUserYunService.YunSoapHeader soapHeader = new WSUserYunService.YunSoapHeader();
        /// <summary>
        /// Looks up the endpoint named "WSUserYunSoap" in configuration. Constructing the client
        /// throws if that entry is absent.
        /// </summary>
        private WSUserYunService.WSUserYunSoapClient yunClient = new WSUserYunService.WSUserYunSoapClient("WSUserYunSoap");
        private System.ComponentModel.IContainer components = null;
        private ListBox listBox1;
        private Button button1;
        private Button button2;
        private Label label1;
        private PictureBox pictureBox1;

        /// <summary>
        /// Private field separate from the public fxgc auto-property. They do not share storage.
        /// </summary>
        private Fxgc currentFxgc;
        public Fxgc fxgc
        {
            get;
            set;
        }
    }
}
