using System;
using DevExpress.Spreadsheet;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;


using RaldaZa.QD2013;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.BaseNavigation;

using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model.DataCenter;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.QdViewShare.CombineForm;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    /// <summary>
    /// Form that also takes part in combined operations through ICombineInterface.
    /// </summary>
    public class TdeclxzFrm : Form, ICombineInterface
    {
        /// <summary>
        /// Starts as null and must be assigned before navigation is used.
        /// </summary>
        RationNavigationManager rationNavigationManager = null;
        /// <summary>
        /// Readonly and initialised to null, so only a constructor can give it a value.
        /// </summary>
        readonly DataRowCollection datarows = null;
        /// <summary>
        /// 可选内容枚举数组
        /// </summary>
        public List<OptionalContent> OptionalLst;

        /// <summary>
        /// Empty by default; an unset name reads as "" rather than null.
        /// </summary>
        String XmName = "";
        /// <summary>
        /// Declared without an initializer, so it is null until assigned.
        /// </summary>
        XmItem MJxm;

        /// <summary>
        /// Designer-managed container for components that need disposal with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Three list views sit side by side; they are presumably one per tab of xtraTabControl1,
        /// which this code does not show.
        /// </summary>
        private BrightIdeasSoftware.ObjectListView objectListView1;
        private BrightIdeasSoftware.ObjectListView objectListView2;
        private BrightIdeasSoftware.ObjectListView objectListView3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
    }
}
