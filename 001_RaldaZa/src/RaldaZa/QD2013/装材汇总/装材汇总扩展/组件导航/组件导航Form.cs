/*
 * Declares a navigation view on 装材汇总基础扩展视图 holding a static instance slot, two IBaseDataNavigation
 * references and a saved window state.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.DataService;
using RaldaZa.QD2013.BaseNavigation;

namespace RaldaZa.QD2013.装材汇总.装材汇总扩展.组件导航
{
    public class 组件导航Form : 装材汇总基础扩展视图
    {
        private static 组件导航Form instance = null;
        /// <summary>
        /// Returns null on every read; no catalog comes from this view.
        /// </summary>
        public GcCatalog ActiveCatalog
        {
            get
            {
                return null;
            }
        }

        IBaseDataNavigation gclist;
        IBaseDataNavigation mblist;
        System.Windows.Forms.FormWindowState formWindowState;
        private System.ComponentModel.IContainer components = null;
    }
}
