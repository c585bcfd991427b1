/*
 * Declares a navigation view on 装材汇总基础扩展视图 with a settable Navigation, two further
 * IBaseDataNavigation references and a selected guid string, but no saved window state.
 */
using System;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.QD2013.BaseNavigation;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.DataService;
using DevExpress.XtraTreeList;
using DevExpress.XtraTab;

namespace RaldaZa.QD2013.装材汇总.装材汇总扩展.装材导航
{
    public class 装材汇总装材导航Form : 装材汇总基础扩展视图
    {
        IBaseDataNavigation Bjzc;
        IBaseDataNavigation Bjnc;
        String SelectedGuid;
        private System.ComponentModel.IContainer components = null;
        public IBaseDataNavigation Navigation { get; set; }
    }
}
