using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.清单定额导航.定额复用
{
    /// <summary>
    /// 定额复用：列出工程中与当前清单编码相同（前九位）的清单下已套的定额，双击一条即把它调用到当前清单下。
    /// </summary>
    public class RationFuYongForm : BaseNavigationViewFrom
    {
        /// <summary>
        /// Who asked for the reuse list last ("清单": a bill was chosen).
        /// </summary>
        public static string GetWhoFu { get; set; }

        /// <summary>
        /// The per-unit figures of the current bill's rations (kept for bills of kind 8).
        /// </summary>
        public Dictionary<string, double> AllDeUnitXs { get; set; }

        /// <summary>
        /// The code of the current bill.
        /// </summary>
        public string QdCode { get; set; }

        /// <summary>
        /// Raised after the view has read a document again.
        /// </summary>
        public event EventHandler<ViewNotifyState> DocumentChanged;

        private System.ComponentModel.IContainer components = null;
        private TreeList tlRation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colQdBh;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBh;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colMc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDw;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colHl;

        public RationFuYongForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Bills are the same when their codes agree in the first nine characters (the whole code when shorter).
        /// </summary>
        internal static string SameKey(string code)
        {
            code = (code ?? string.Empty).Trim();
            return code.Length > 9 ? code.Substring(0, 9) : code;
        }

        /// <summary>
        /// Lists the rations under the document's bills of the current code, each with its bill and its quantity per
        /// unit of that bill; the view keeps the document.
        /// </summary>
        public void ReloadSource(Document document)
        {
            this.Document = document;
            this.tlRation.BeginUnboundLoad();
            this.tlRation.ClearNodes();
            if (document != null && !string.IsNullOrEmpty(this.QdCode))
            {
                string key = SameKey(this.QdCode);
                List<XmItem> bills = new List<XmItem>();
                document.ForEachDescendants(catalog => bills.AddRange(catalog.XmItems.Cast<XmItem>().Where(p => !p.Deleted && SameKey(p.BH) == key)));
                foreach (XmItem bill in bills.Distinct())
                {
                    foreach (XmItem de in bill.XmItems.Cast<XmItem>().Where(p => !p.Deleted))
                    {
                        double hl = bill.SL == 0 ? 0 : de.SL / bill.SL;
                        this.tlRation.AppendNode(new object[] { bill.BH, de.BH, de.MC, de.DW, hl }, null).Tag = de;
                    }
                }
            }
            this.tlRation.EndUnboundLoad();
            if (this.DocumentChanged != null)
                this.DocumentChanged(this, ViewNotifyState.RefreshData);
        }

        private void tlRation_DoubleClick(object sender, EventArgs e)
        {
            this.RaiseInvokeDataEvent(false, true);
        }

        /// <summary>
        /// Hands a whole copy of the chosen ration (its lines and quantity, whose calculation gives its price) to the
        /// host, which puts it under the current bill.
        /// </summary>
        public override void RaiseInvokeDataEvent(bool isReplace, bool isAuto)
        {
            XmItem de = this.tlRation.FocusedNode == null ? null : this.tlRation.FocusedNode.Tag as XmItem;
            if (de == null)
                return;
            this.InvokeDataHandler(this, new RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>(new RaldaZa.QD2013.QDCommon.InvokeDataObj(de.Clone())));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlRation = new TreeList();
            this.colQdBh = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colBh = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colMc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDw = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colHl = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tlRation)).BeginInit();
            this.SuspendLayout();
            this.tlRation.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.colQdBh, this.colBh, this.colMc, this.colDw, this.colHl });
            this.tlRation.Dock = DockStyle.Fill;
            this.tlRation.Name = "tlRation";
            this.tlRation.OptionsBehavior.Editable = false;
            this.tlRation.DoubleClick += new EventHandler(this.tlRation_DoubleClick);
            this.colQdBh.Caption = "清单编号";
            this.colQdBh.FieldName = "QdBh";
            this.colQdBh.Name = "colQdBh";
            this.colQdBh.Visible = true;
            this.colQdBh.VisibleIndex = 0;
            this.colBh.Caption = "定额编号";
            this.colBh.FieldName = "BH";
            this.colBh.Name = "colBh";
            this.colBh.Visible = true;
            this.colBh.VisibleIndex = 1;
            this.colMc.Caption = "名称";
            this.colMc.FieldName = "MC";
            this.colMc.Name = "colMc";
            this.colMc.Visible = true;
            this.colMc.VisibleIndex = 2;
            this.colDw.Caption = "单位";
            this.colDw.FieldName = "DW";
            this.colDw.Name = "colDw";
            this.colDw.Visible = true;
            this.colDw.VisibleIndex = 3;
            this.colHl.Caption = "含量";
            this.colHl.FieldName = "HL";
            this.colHl.Name = "colHl";
            this.colHl.Visible = true;
            this.colHl.VisibleIndex = 4;
            this.ClientSize = new System.Drawing.Size(440, 442);
            this.Controls.Add(this.tlRation);
            this.Name = "RationFuYongForm";
            this.Text = "定额复用";
            ((System.ComponentModel.ISupportInitialize)(this.tlRation)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
