/*
 * Declares the FeeConfigForm members that override four BaseFeeConfigForm properties, together
 * with the controls of its layout: a label, a combo box, twelve tree-list columns, twelve
 * tree-list bands, two cxSplitter controls and four in-place repository editors.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.取费设置;
using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;


namespace RaldaZa.QD2013.FeeConfig
{
    public partial class FeeConfigForm : BaseFeeConfigForm
    {
        /// <summary>
        /// This is a get-only auto-property, so C# lets it be set only in a constructor or
        /// initializer, and it cannot change after the form is built; the same holds for the three
        /// overrides below.
        /// </summary>
        public override RaldaZa.QD2013.Model.FyTable FeeTable
        { get; }
        public override RaldaZa.QD2013.Model.FlTable FlTable
        { get; }
        public override RaldaZa.UIControl.cxTreeList OperatingTreeListForZhdj
        { get; }
        /// <summary>
        /// ShowManangerForm is a Point, so when it is never assigned it reads as Point.Empty, which
        /// is (0, 0), not null.
        /// </summary>
        public override System.Drawing.Point ShowManangerForm
        { get; }

        private Label label1;
        private TreeListColumn column1;
        private TreeListColumn column2;
        private TreeListColumn column3;
        private TreeListColumn column4;
        private TreeListColumn column5;
        private TreeListColumn column6;
        private TreeListColumn column7;
        private ComboBox comboBox1;
        private TreeListColumn column8;
        private TreeListColumn column9;
        private TreeListColumn column10;
        private TreeListColumn column11;
        private TreeListColumn column12;
        /// <summary>
        /// Repository items are DevExpress in-place editors; a tree-list column shows one when a
        /// cell of that column is edited.
        /// </summary>
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private TreeListBand band1;
        private TreeListBand band2;
        private TreeListBand band3;
        private TreeListBand band4;
        private TreeListBand band5;
        private TreeListBand band6;
        private TreeListBand band7;
        private TreeListBand band8;
        private cxSplitter splitter1;
        private cxSplitter splitter2;
        private TreeListBand band9;
        private TreeListBand band10;
        private TreeListBand band11;
        private TreeListBand band12;
    }
}
