/*
 * Declares a partial UserControl with a split container holding a tree view, a text box and a
 * FastObjectListView with nine OLVColumn fields. It keeps working lists of MaterialData, a list of
 * selected strings, and two flags that both start false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using RaldaZa.QD2013.Model;

using RaldaZa.QD2013.Model.DataCenter;

namespace RaldaZa.QD2013.QdViewShare.其它材料价格引用
{
    public partial class OtherMatTableControl : UserControl
    {
        /// <summary>
        /// Same shape as EventHandler: a sender plus EventArgs.
        /// </summary>
        public delegate void DoubleClickHandle(object sender, EventArgs e);//定义方法
        bool isPPJ = false;
        /// <summary>
        /// Starts as an empty list, unlike tempData, which is null until it is assigned.
        /// </summary>
        List<MaterialData> li = new List<MaterialData>();
        List<MaterialData> tempData;
        /// <summary>
        /// readonly fixes only the list reference; items can still be added and removed.
        /// </summary>
        readonly List<string> Selectinds = new List<string>();

        bool allMaterialInfo = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Its nine columns are the fields olvColumn1 to olvColumn9 declared below.
        /// </summary>
        private BrightIdeasSoftware.FastObjectListView fastObjectListView1;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn5;
        private BrightIdeasSoftware.OLVColumn olvColumn6;
        private BrightIdeasSoftware.OLVColumn olvColumn7;
        private BrightIdeasSoftware.OLVColumn olvColumn8;
        private BrightIdeasSoftware.OLVColumn olvColumn9;
    }
}
