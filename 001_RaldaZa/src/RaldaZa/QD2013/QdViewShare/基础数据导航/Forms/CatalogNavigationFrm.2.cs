/*
 * Declares the container field of the catalog navigation form. The form derives from
 * BaseNavigationViewFrom and implements ICatalogNavigation, and no member here touches the field.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.BaseNavigation;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;

using RaldaZa.QD2013;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.DataProcess.Actions;
using RaldaZa.QD2013.Model;

using RaldaZa.QD2013.QDCommon.DataItem;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Interface;
using RaldaZa.QD2013.Model.DataCenter;
using RaldaZa.QD2013.Model.DataCenter.View;
using RaldaZa.QD2013.BaseService.DataService;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.DataSource;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Context;
using RaldaZa.QD2013.BaseService.CommCacheCenter;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Models;
using RaldaZa.UIControl;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Texts;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Catalog navigation form built on the base navigation view.
    /// </summary>
    public partial class CatalogNavigationFrm : BaseNavigationViewFrom,ICatalogNavigation
    {
        /// <summary>
        /// Has no initializer, so it is null until assigned. Disposing through it needs a null
        /// check first.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
