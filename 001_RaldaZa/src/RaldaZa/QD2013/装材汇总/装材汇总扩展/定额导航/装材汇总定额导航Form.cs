/*
 * Declares a navigation view on 装材汇总基础扩展视图 with a settable CurrentRation string, a static instance
 * slot shared by every instance, two IBaseDataNavigation references, a selected guid and a saved
 * window state.
 */
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.QD2013.BaseNavigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using RaldaZa.QD2013.DataService;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

namespace RaldaZa.QD2013.装材汇总.装材汇总扩展.定额导航
{
    public class 装材汇总定额导航Form : 装材汇总基础扩展视图
    {
        public string CurrentRation { get; set; }
        private static 装材汇总定额导航Form instance = null;
        private IBaseDataNavigation zlr;
        private IBaseDataNavigation FirstNavigation;
        string selectedGuid;
        System.Windows.Forms.FormWindowState formWindowState;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Returns null on every read, so a caller asking this view for its catalog gets none.
        /// </summary>
        public GcCatalog ActiveCatalog
        {
            get 
            {
                return null;
            }
        }
    }
}
