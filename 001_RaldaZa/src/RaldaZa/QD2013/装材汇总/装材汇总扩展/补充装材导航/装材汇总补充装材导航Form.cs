/*
 * Declares a navigation view on 装材汇总基础扩展视图 with a settable Navigation, two more
 * IBaseDataNavigation references, a selected guid and a saved window state.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.BaseNavigation;

namespace RaldaZa.QD2013.装材汇总.装材汇总扩展.补充装材导航
{
    public class 装材汇总补充装材导航Form : 装材汇总基础扩展视图
    {
        public IBaseDataNavigation Navigation { get; set; }
        IBaseDataNavigation gczc;
        IBaseDataNavigation gcnc;
        string SelectedGuid;
        System.Windows.Forms.FormWindowState formWindowState;
        private System.ComponentModel.IContainer components = null;
    }
}
