/*
 * Provides a catalog navigation view with no content of its own. It derives from
 * BaseNavigationViewFrom and implements ICatalogNavigation. The only state it holds is a designer
 * container, created in InitializeComponent and released in Dispose.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.QD2013.Data;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    public class CatalogNavigationFrm : BaseNavigationViewFrom, ICatalogNavigation
    {
        private System.ComponentModel.IContainer components;

        public CatalogNavigationFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The container is released only when disposing is true; the base class is disposed on
        /// every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CatalogNavigationFrm";
        }
    }
}
