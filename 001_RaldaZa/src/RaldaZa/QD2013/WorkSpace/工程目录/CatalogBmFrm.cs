/*
 * A dialog for choosing one of three catalogue coding modes, held in YJBALoginHelper.CatalogBmfs.
 * On load, the radio button that matches the current mode is checked. When the form closes, the
 * checked button's mode is written back and AppSetXmlConfig is called. ParseCatalogBmfs turns the
 * strings "0", "1" and "2" into the enum values.
 */
using RaldaZa.Framework.Core.YJBA;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
    public partial class CatalogBmFrm : Form
    {
        /// <summary>
        /// The implicit values 0, 1 and 2 match the strings that ParseCatalogBmfs accepts.
        /// </summary>
        public enum CatalogBmfs
        {
            Handwork,

            FsMix,

            FsPure
        }

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private RadioButton radioFsMix;
        private RadioButton radioFsPure;
        private RadioButton radioHandwork;
        private Button btnOk;
        private Button btnCancel;

        public CatalogBmFrm()
        {
            this.InitializeComponent();
            // Uses the workspace window's icon.
            base.Icon = AppWorkspace.GoldAppWorkspace.Icon;
        }

        /// <summary>
        /// Example: "1" gives FsMix, while "3", an empty string or null all fall through to
        /// Handwork.
        /// </summary>
        private CatalogBmfs ParseCatalogBmfs(string obj)
        {
            switch (obj)
            {
                case "0":
                    return CatalogBmfs.Handwork;

                case "1":
                    return CatalogBmfs.FsMix;

                case "2":
                    return CatalogBmfs.FsPure;
            }
            return CatalogBmfs.Handwork;
        }

       
        private void CatalogBmFrm_Load(object sender, EventArgs e)
        {
            // A mode outside the three cases leaves every radio button unchecked.
            switch (YJBALoginHelper.CatalogBmfs)
            {
                case CatalogBmfs.Handwork:
                    this.radioHandwork.Checked = true;
                    break;

                case CatalogBmfs.FsMix:
                    this.radioFsMix.Checked = true;
                    break;

                case CatalogBmfs.FsPure:
                    this.radioFsPure.Checked = true;
                    break;
            }
        }

        private void Gbdm_FormClosing(object sender, EventArgs e)
        {
            // The first checked button wins. If none is checked, the mode is left unchanged and
            // AppSetXmlConfig is not called.
            if (this.radioHandwork.Checked)
            {
                YJBALoginHelper.CatalogBmfs = CatalogBmfs.Handwork;
                YJBALoginHelper.AppSetXmlConfig();
            }
            else if (this.radioFsMix.Checked)
            {
                YJBALoginHelper.CatalogBmfs = CatalogBmfs.FsMix;
                YJBALoginHelper.AppSetXmlConfig();
            }
            else if (this.radioFsPure.Checked)
            {
                YJBALoginHelper.CatalogBmfs = CatalogBmfs.FsPure;
                YJBALoginHelper.AppSetXmlConfig();
            }
        }
    }
}
