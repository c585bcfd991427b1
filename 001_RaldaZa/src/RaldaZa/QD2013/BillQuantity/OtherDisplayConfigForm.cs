/*
 * An owned tool window that edits display settings for a document workspace and saves them in
 * Settings.Default: the gcl_link_quota text, the font size and the row colour. GetInstance returns
 * one shared instance until the form closes, and Init must be called next because the other
 * methods use the workspace it stores. A font size or colour change is applied to the workspace at
 * once. button1 clears a symbol flag on row elements as one history entry, and the handler it
 * registers sets the flag back and registers a further handler that restores its own snapshots.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using less.Controls.RaldaZa;

namespace RaldaZa.QD2013.BillQuantity
{
    public class OtherDisplayConfigForm : Form
    {
        /// <summary>
        /// Set by Init. The change handlers and button1 return early while it is null, but
        /// ChangeRowSymbol and ChangeRowColor use it directly.
        /// </summary>
        private IDocumentWorkspace _workspace;
        /// <summary>
        /// Shared instance, reset to null on close so the next GetInstance creates a new form.
        /// </summary>
        static OtherDisplayConfigForm _OtherDisplayConfigForm = null;

        public OtherDisplayConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the form on first use and returns the same one until it is closed.
        /// </summary>
        public static OtherDisplayConfigForm GetInstance()
        {
            if (_OtherDisplayConfigForm == null)
            {
                _OtherDisplayConfigForm = new OtherDisplayConfigForm();
            }
            return _OtherDisplayConfigForm;
        }
        private void OtherDisplayConfigForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            OtherDisplayConfigForm._OtherDisplayConfigForm = null;
        }

        /// <summary>
        /// The workspace is stored first because the colour and symbol steps that follow read it;
        /// the saved int colour is shown as its text form, which colorEdit1_EditValueChanged parses
        /// back.
        /// </summary>
        public void Init(Form owner, int left, int top, IDocumentWorkspace workspace)
        {
            this._workspace = workspace as IDocumentWorkspace;
            this.Left = left;
            this.Top = top;
            this.comboBoxEdit1.Text = Settings.Default.gcl_link_quota;
            this.comboBoxEdit2.Text = Settings.Default.font_size.ToString();
            this.colorEdit1.EditValue = Settings.Default.row_color.ToString();
            ChangeRowColor(Settings.Default.row_color, true);
            ChangeRowSymbol();
            Show(owner);
        }


        /// <summary>
        /// Saves the chosen size text and passes it to the workspace; OnFontSizeChanged then parses
        /// it and resizes. The listed sizes, such as "7.5", are numeric, but typed text that does
        /// not parse throws there.
        /// </summary>
        private void comboBoxEdit2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._workspace == null) return;
            ComboBoxEdit comboBoxEdit = sender as ComboBoxEdit;
            string a = comboBoxEdit.Text; ;
            Settings.Default.font_size = a;
            this._workspace.ILineOperate.Font = Settings.Default.font_size.ToString();
            this.OnFontSizeChanged(Settings.Default.font_size);
        }

        /// <summary>
        /// EditValue is read as text and parsed as an int; text that is not an integer gives 0,
        /// which is saved and painted as opaque black.
        /// </summary>
        private void colorEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if (this._workspace == null) return;
            ColorEdit colorEdit = sender as ColorEdit;
            int.TryParse(colorEdit.EditValue.ToString(), out int colorstr);
            Settings.Default.row_color = colorstr;
            ChangeRowColor(colorstr);
        }

        /// <summary>
        /// 取消定额联查标识: within one history transaction, takes a snapshot of each row element for which
        /// IsGrSymbolMemento is true and clears its symbol. The row's Tag may be a TreeListNode
        /// holding the element or the element itself.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this._workspace == null) return;
            RaldaZa.Framework.Core.ProcessContext.HistoryController.BeginHistoryTrans();
            List<IMemento> list = new List<IMemento>();
            this._workspace.ForeachRow((r) =>
            {
                if (r.Tag == null) return;
                if (r.Tag is TreeListNode node)
                {
                    Element element = (Element)node.Tag;
                    if (element != null && element.IsGrSymbolMemento())
                    {
                        list.Add(element.CreateMemento());
                        element.SetGrSymbol(false);
                    }
                }
                else if (r.Tag is Element element)
                {
                    if (element != null && element.IsGrSymbolMemento())
                    {
                        list.Add(element.CreateMemento());
                        element.SetGrSymbol(false);
                    }
                }

            });
            // Nothing is recorded or refreshed when no element was changed.
            if (list.Count > 0)
            {
                IDocumentWorkspace work = this._workspace.App.GetActiveDocumentWorkspace();
                if (work == null) return;
                // Runs later from the history. It sets the symbol again on each element without
                // it, taking snapshots first, and registers a second handler. That handler
                // restores those snapshots inside its own transaction and refreshes the active
                // workspace.
                RaldaZa.Framework.Core.History.IHistoryHandler historyHandler = RaldaZa.Framework.Core.ProcessContext.HistoryController.NewHistoryHandler(this, list, (() =>
                {
                    if (this._workspace == null) return null;
                    List<IMemento> list2 = new List<IMemento>();
                    this._workspace.ForeachRow((r) =>
                    {
                        if (r.Tag == null) return;
                        if (r.Tag is TreeListNode node)
                        {
                            Element element = (Element)node.Tag;
                            if (element != null && !element.IsGrSymbolMemento())
                            {
                                list2.Add(element.CreateMemento());
                                element.SetGrSymbol(true);
                            }
                        }
                        else if (r.Tag is Element element)
                        {
                            if (element != null && !element.IsGrSymbolMemento())
                            {
                                list2.Add(element.CreateMemento());
                                element.SetGrSymbol(true);
                            }
                        }

                    });
                    if (list2.Count > 0)
                    {
                        IDocumentWorkspace work2 = this._workspace.App.GetActiveDocumentWorkspace();
                        if (work2 == null) return null;
                        IHistoryMemento result = RaldaZa.Framework.Core.ProcessContext.HistoryController.NewHistoryHandler(this, list2, ((IHistoryMemento m) =>
                        {
                            IDocumentWorkspace work3 = this._workspace.App.GetActiveDocumentWorkspace();
                            if (work3 == null) return null;
                            RaldaZa.Framework.Core.ProcessContext.HistoryController.BeginHistoryTrans();
                            foreach (IMemento current in m.MementoList)
                            {
                                ((DataMemento)current).Restore();
                            }
                            work3.RefreshView();
                            return RaldaZa.Framework.Core.ProcessContext.HistoryController.EndHistoryTrans();
                        }));
                        RaldaZa.Framework.Core.ProcessContext.HistoryController.SetHistoryHandler(work2, result);
                        return RaldaZa.Framework.Core.ProcessContext.HistoryController.EndHistoryTrans();
                    }
                    return null;
                }));
                // Adds the action name to the caption's change text before the handler is
                // registered.
                work.IAppView.GoldQdTLCaption.AddChangeStr("取消定额联查标识");

                RaldaZa.Framework.Core.ProcessContext.HistoryController.SetHistoryHandler(work, historyHandler);
                RaldaZa.Framework.Core.ProcessContext.HistoryController.EndHistoryTrans();
                this._workspace.RefreshView();
            }
            // Symbol_13 is set whether or not any element changed.
            _workspace.ILineOperate.Flag = RaldaZa.QD2013.Model.RowSymbol.Symbol_13;
        }
        /// <summary>
        /// Empties the workspace's link-expand and drag-line lists, and the same lists in
        /// IEleOparewPackage when it and they exist, then clears IsMarkFlag on every line.
        /// </summary>
        public void ChangeRowSymbol()
        {
            this._workspace.ILineOperate.GoldGcLinkExpandsist.Clear();
            this._workspace.ILineOperate.VGGCLDragLine.Clear();
            if (this._workspace.IEleOparewPackage != null)
            {
                if (this._workspace.IEleOparewPackage.GetVGGCLDragLine != null)
                {
                    this._workspace.IEleOparewPackage.GetVGGCLDragLine.Clear();
                }
                if (this._workspace.IEleOparewPackage.GetGoldGcLinkExpandsist != null)
                {
                    this._workspace.IEleOparewPackage.GetGoldGcLinkExpandsist.Clear();
                }
            }
            this._workspace.IFind.ForeachLine((r) => r.IsMarkFlag = false);
        }
        /// <summary>
        /// ORs the colour with 0xFF000000 so it is fully opaque; for example, 255 becomes
        /// 0xFF0000FF, which is blue. It applies the colour to the grid lines, the shading and each
        /// row's text, after clearing row symbols first.
        /// </summary>
        public void ChangeRowColor(int color, bool isClearRowSymbol = false)
        {
            ChangeRowSymbol();

            this._workspace.Sheets.VerticalGridLines.Color = System.Drawing.Color.FromArgb((int)(0xFF000000 | (UInt32)color));
            this._workspace.Sheets.Shading.Colors = System.Drawing.Color.FromArgb((int)(0xFF000000 | (UInt32)color));
            less.Controls.RaldaZa.Rows.ForeachRow(this._workspace.DataSource, (Row r) =>
            {
                // Each row's font is rebuilt from the saved size in Settings.Default, not from the
                // form's editor.
                r.Font = new System.Drawing.Font(_workspace.ISheetWork.FontType, float.Parse(Settings.Default.font_size));
                r.ForeColor = System.Drawing.Color.FromArgb((int)(0xFF000000 | (UInt32)color));
            });
        }

        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Parses before storing, so a size that does not parse throws before it is saved here; it
        /// then passes the size to ILineOperate and calls ReSetFontAuto2 with 0 and null.
        /// </summary>
        private void OnFontSizeChanged(string pSizeInfo)
        {
            float num = float.Parse(pSizeInfo);
            Settings.Default.font_size = pSizeInfo;
            this._workspace.ILineOperate.Font = Settings.Default.font_size;
            this._workspace.ILineOperate.ReSetFontAuto2(0f, null);
        }

        private void colorEdit1_Click(object sender, EventArgs e)
        {

        }

        private void comboBoxEdit2_Click(object sender, EventArgs e)
        {

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Shows Settings.Default.gcl_link_quota, set in Init.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Font size choices; a new selection is saved and applied at once.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Row colour picker; its EditValue holds the colour as int text.
        /// </summary>
        private DevExpress.XtraEditors.ColorEdit colorEdit1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.button1 = new System.Windows.Forms.Button();
            this.colorEdit1 = new DevExpress.XtraEditors.ColorEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(155, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new System.Drawing.Point(213, 48);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.AutoHeight = false;
            this.comboBoxEdit1.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.comboBoxEdit1.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            "清单综合明细(包含非清单项)",
            "清单+定额",
            "清单+定额+子目工料机",
            "清单+定额+子目附录1",
            "清单+定额+子目附录2"});
            this.comboBoxEdit1.Size = new System.Drawing.Size(124, 18);
            this.comboBoxEdit1.TabIndex = 1;
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(155, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "label2";
            // 
            // comboBoxEdit2
            // 
            this.comboBoxEdit2.Location = new System.Drawing.Point(212, 85);
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.AutoHeight = false;
            this.comboBoxEdit2.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.comboBoxEdit2.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxEdit2.Properties.Items.AddRange(new object[] {
            "7",
            "7.5",
            "8",
            "9",
            "10",
            "36"});
            this.comboBoxEdit2.Size = new System.Drawing.Size(124, 18);
            this.comboBoxEdit2.TabIndex = 3;
            this.comboBoxEdit2.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit2_SelectedIndexChanged);
            this.comboBoxEdit2.Click += new System.EventHandler(this.comboBoxEdit2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(211, 117);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(111, 37);
            this.button1.TabIndex = 4;
            this.button1.Text = "取消定额联查标识";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // colorEdit1
            // 
            this.colorEdit1.EditValue = "-16777216";
            this.colorEdit1.Location = new System.Drawing.Point(167, 34);
            this.colorEdit1.Name = "colorEdit1";
            this.colorEdit1.Properties.AutoHeight = false;
            this.colorEdit1.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorEdit1.Properties.Color = System.Drawing.Color.Black;
            this.colorEdit1.Size = new System.Drawing.Size(30, 23);
            this.colorEdit1.TabIndex = 5;
            this.colorEdit1.ToolTip = "文本字体颜色";
            this.colorEdit1.EditValueChanged += new System.EventHandler(this.colorEdit1_EditValueChanged);
            this.colorEdit1.Click += new System.EventHandler(this.colorEdit1_Click);
            // 
            // OtherDisplayConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 166);
            this.ControlBox = false;
            this.Controls.Add(this.colorEdit1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBoxEdit2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "OtherDisplayConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "预览内容设置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OtherDisplayConfigForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
