/*
 * A small floating tool window that marks rows of a caller-supplied cxTreeList. It changes the
 * colour or symbol type of the top-level ZpsClItem above the focused node, or sets a font size on
 * every root item. Each change is recorded in the workspace history. GetInstance hands out one
 * shared instance and builds a new one after the old one is closed and disposed. Each marking
 * method builds a Fxgc and applies it through AccessNodeType. It then registers two
 * RecoveryMemento entries whose actions reset the touched items to symbol type 0 and width 130.
 * OperatingTreeList must be assigned before Init, because Init can already trigger a colour
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.装材汇总
{
    public class 标记Form : Form
    {
        private IDocumentWorkspace _workspace;
        /// <summary>
        /// Shared instance behind GetInstance; it is cleared when that instance closes.
        /// </summary>
        private static 标记Form _OtherDisplayConfigForm;
        /// <summary>
        /// Tree whose rows are marked; the caller assigns it. When nothing is focused, the marking
        /// methods fall back to its first node, so it is expected to hold at least one node.
        /// </summary>
        private cxTreeList _operatingTreeList;
        private IContainer components;
        private Label label1;
        private ComboBoxEdit comboBoxEdit1;
        private Label label2;
        private ComboBoxEdit comboBoxEdit2;
        private Button button1;
        private ColorEdit colorEdit1;
        private Button button2;
        private RadioButton rdbtnGc;
        private RadioButton rdbtnDx;
        private RadioButton rdbtnDw;
        private RadioButton rdbtnFx;
 

        public 标记Form()
        {
            InitializeComponent();
            // The symbol-type label and combo start hidden, yet comboBoxEdit2's text still selects
            // the colour presets and the symbol type in ChangeRowSymbol.
            this.label2.Visible = false;
            this.comboBoxEdit2.Visible = false;
        }


        public cxTreeList OperatingTreeList { get { return _operatingTreeList; } set { _operatingTreeList = value; } }


        public List<ZpsClItem> SelectItems { get; }

        /// <summary>
        /// Returns the shared form, creating a new one when there is none or the previous one was
        /// disposed. Each new instance hooks its own FormClosed, so a closed form is not handed out
        /// again.
        /// </summary>
        public static 标记Form GetInstance()
        {
            if (_OtherDisplayConfigForm == null || _OtherDisplayConfigForm.IsDisposed)
            {
                _OtherDisplayConfigForm = new 标记Form();
                _OtherDisplayConfigForm.FormClosed += _OtherDisplayConfigForm.OtherDisplayConfigForm_FormClosed;
            }

            return _OtherDisplayConfigForm;
        }



        /// <summary>
        /// Disposes the shared instance and clears the static field so the next GetInstance builds
        /// a fresh form; the hook sits on that same instance, so it disposes the form that raised
        /// the event.
        /// </summary>
        private void OtherDisplayConfigForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_OtherDisplayConfigForm != null)
            {
                _OtherDisplayConfigForm.Dispose();
                _OtherDisplayConfigForm = null;
            }
        }

        /// <summary>
        /// Sets the form up as an owned, always-on-top tool window placed manually at left/top,
        /// with no taskbar entry and no minimise or maximise box.
        /// </summary>
        public void Init(Form owner, int left, int top, IDocumentWorkspace workspace)
        {
            // The workspace is stored first because selecting index 0 in comboBoxEdit2 below can
            // raise its change handler. That handler reaches ChangeRowColor, which records history
            // on this workspace.
            _workspace = workspace;
            this.comboBoxEdit1.SelectedIndex = 0;
            this.comboBoxEdit2.SelectedIndex = 0;

            // Setting White goes through colorEdit1_EditValueChanged, so if the previous value
            // differed, the root row is recoloured with White's ARGB value, -1 (0xFFFFFFFF).
            this.colorEdit1.EditValue = Color.White;//初始化颜色选择器的值

            this.Left = left;
            this.Top = top;
            this.Owner = owner;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        /// <summary>
        /// Picks a preset colour for each of the first six list texts, or White for anything else,
        /// then applies it. Setting EditValue also raises colorEdit1_EditValueChanged, so a
        /// selection that changes the colour calls ChangeRowColor twice. Example: 运输单价 gives Cyan,
        /// ARGB 0xFF00FFFF, which is passed as -16711681.
        /// </summary>
        private void comboBoxEdit2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxEdit2.Text == "运输单价")
            {
                this.colorEdit1.EditValue = Color.Cyan;
            }
            else if (this.comboBoxEdit2.Text == "采购保管费")
            {
                this.colorEdit1.EditValue = Color.GreenYellow;
            }
            else if (this.comboBoxEdit2.Text == "损耗")
            {
                this.colorEdit1.EditValue = Color.LightGreen;
            }
            else if (this.comboBoxEdit2.Text == "损耗金额")
            {
                this.colorEdit1.EditValue = Color.LightSkyBlue;
            }
            else if (this.comboBoxEdit2.Text == "采保损耗后单价")
            {
                this.colorEdit1.EditValue = Color.Pink;
            }
            else if (this.comboBoxEdit2.Text == "运输损耗后单价")
            {
                this.colorEdit1.EditValue = Color.Purple;
            }
            else
            {

                this.colorEdit1.EditValue = Color.White;
            }
            ChangeRowColor((int)colorEdit1.Color.ToArgb());
        }



        /// <summary>
        /// Any colour change, whether from the picker or from code, is applied at once to the root
        /// row above the focused node.
        /// </summary>
        private void colorEdit1_EditValueChanged(object sender, EventArgs e)
        {
            ChangeRowColor((int)colorEdit1.Color.ToArgb());
        }

        /// <summary>
        /// Resets the picker to White; the change handler then applies White to the row unless the
        /// picker already held White.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.colorEdit1.EditValue = Color.White;
        }
        /// <summary>
        /// Maps the hidden combo's text to a symbol type: the list texts give 1 to 7 in order,
        /// anything else gives 0. For a non-zero type it applies that type with width 130 to the
        /// root item above the focused node. Type 0 leaves the tree untouched but still records
        /// both history entries, with an empty item list.
        /// </summary>
        public void ChangeRowSymbol()
        {
            List<ZpsClItem> list = new List<ZpsClItem>();
            List<IMemento> mementos = new List<IMemento>();

            TreeListNode forcusedNode = OperatingTreeList.FocusedNode;
            // 130 is the width every symbol and colour change here uses, including the resets;
            // only the font path uses 100.
            int frmwidth = 130;
            int symboltype = 0;
            if (this.comboBoxEdit2.Text == "运输单价")
            {
                symboltype = 1;
            }
            else if (this.comboBoxEdit2.Text == "采购保管费")
            {
                symboltype = 2;
            }
            else if (this.comboBoxEdit2.Text == "损耗")
            {
                symboltype = 3;
            }
            else if (this.comboBoxEdit2.Text == "损耗金额")
            {
                symboltype = 4;
            }
            else if (this.comboBoxEdit2.Text == "采保损耗后单价")
            {
                symboltype = 5;
            }
            else if (this.comboBoxEdit2.Text == "运输损耗后单价")
            {
                symboltype = 6;
            }
            else if (this.comboBoxEdit2.Text == "输出框")
            {
                symboltype = 7;
            }
            else
            {
                symboltype = 0;
            }
            // Declared outside the if so the nested memento can capture it; for type 0 it stays
            // null and the nested action skips the reset.
            ZpsClItem zpsClItem = null;
            if (symboltype != 0)
            {
                // With no focused node, the first node from AllNodes(false) stands in. The loop
                // then climbs ParentNode up to the top-level node, because marks are applied per
                // root item.
                if (forcusedNode == null)
                {
                    forcusedNode = OperatingTreeList.AllNodes(false)[0];
                }
                while (forcusedNode.ParentNode != null)
                {
                    forcusedNode = forcusedNode.ParentNode;
                }

                // If FromNode yields null, nothing is marked and list stays empty.
                zpsClItem = ZpsClItem.FromNode(forcusedNode);
                if (zpsClItem != null)
                {
                    zpsClItem.AccessNodeType(new Fxgc
                    {
                        symboltype = symboltype,
                        frmwidth = frmwidth,
                    });
                    list.Add(zpsClItem);
                }
            }

            // Reset action shared by both mementos; it is assigned lazily, inside the first
            // memento's action.
            Action<ZpsClItem, List<IMemento>> 清空项目标识 = null;
            IDocumentWorkspace work1 = this._workspace;
            // Memento action: resets every marked item to symbol type 0 and width 130, refreshes
            // the tree's data source and returns a RecoveryMemento with no action.
            IHistoryMemento historyMemento1 = new RecoveryMemento(work1, (IDocumentWorkspace work) =>
            {
                if (清空项目标识 == null)
                {
                    清空项目标识 = (p, 备忘列表) => p.AccessNodeType(new Fxgc
                    {
                        symboltype = 0,
                        frmwidth = 130,
                    });
                }
                list.ForEach(项目 => 清空项目标识(项目, mementos));
                this.OperatingTreeList.RefreshDataSource();
                return new RecoveryMemento(work, null);
            });
            // This first memento goes to RecordAndRedo; the second one below goes to Record
            // instead.
            this._workspace.HistoryRecorder.RecordAndRedo(historyMemento1);
            IDocumentWorkspace work2 = this._workspace;
            // Two-stage memento: its action returns another RecoveryMemento whose action resets
            // zpsClItem. That inner action calls 清空项目标识, which is only assigned once the first
            // memento's action has run, so it depends on that order.
            IHistoryMemento historyMemento = new RecoveryMemento(work2, delegate (IDocumentWorkspace work)
            {
                List<IMemento> list1 = mementos;
                return new RecoveryMemento(work, delegate (IDocumentWorkspace iwork)
                {
                    if (zpsClItem != null) 清空项目标识(zpsClItem, list1);
                    this.OperatingTreeList.RefreshDataSource();
                    return new RecoveryMemento(iwork, null);
                });
            });
            this._workspace.HistoryRecorder.Record(historyMemento);
        }
        /// <summary>
        /// Same flow as ChangeRowSymbol but with no gate on the combo. The root item gets symbol
        /// type 0 and width 130, plus the colour unless isClearRowSymbol is true, so setting a
        /// colour also clears any symbol. color is an ARGB int, for example -1 for White.
        /// </summary>
        public void ChangeRowColor(int color,bool isClearRowSymbol=false)
        {
            List<ZpsClItem> list = new List<ZpsClItem>();
            List<IMemento> mementos = new List<IMemento>();

            TreeListNode forcusedNode = OperatingTreeList.FocusedNode;
            if (forcusedNode == null)
            {
                forcusedNode = OperatingTreeList.AllNodes(false)[0];
            }
            while (forcusedNode.ParentNode != null)
            {
                forcusedNode = forcusedNode.ParentNode;
            }
            ZpsClItem zpsClItem = ZpsClItem.FromNode(forcusedNode);
            if (zpsClItem != null)
            {
                if (isClearRowSymbol == true)
                {
                    zpsClItem.AccessNodeType(new Fxgc
                    {                        
                        symboltype = 0,
                        frmwidth = 130,
                    });
                }
                else
                {
                    zpsClItem.AccessNodeType(new Fxgc
                    {
                        symboltype = 0,
                        frmwidth=130,
                        color = color
                    });
                }
                list.Add(zpsClItem);
            }

            // History registration matches ChangeRowSymbol: the first memento goes to
            // RecordAndRedo, the nested one to Record, and the nested action relies on 清空项目标识
            // having been set by the first.
            Action<ZpsClItem, List<IMemento>> 清空项目标识 = null;

            IDocumentWorkspace work1 = this._workspace;
            IHistoryMemento historyMemento1 = new RecoveryMemento(work1, (IDocumentWorkspace work) =>
            {
                if (清空项目标识 == null)
                {
                    清空项目标识 = (p, 备忘列表) => p.AccessNodeType(new Fxgc
                    {
                        symboltype = 0,
                        frmwidth = 130,
                    });
                }
                list.ForEach(项目 => 清空项目标识(项目, mementos));
                this.OperatingTreeList.RefreshDataSource();
                return new RecoveryMemento(work, null);
            });
            this._workspace.HistoryRecorder.RecordAndRedo(historyMemento1);
            IDocumentWorkspace work2 = this._workspace;
            IHistoryMemento historyMemento = new RecoveryMemento(work2, delegate (IDocumentWorkspace work)
            {
                List<IMemento> list1 = mementos;
                return new RecoveryMemento(work, delegate (IDocumentWorkspace iwork)
                {
                    if (zpsClItem != null) 清空项目标识(zpsClItem, list1);
                    this.OperatingTreeList.RefreshDataSource();
                    return new RecoveryMemento(iwork, null);
                });
            });
            this._workspace.HistoryRecorder.Record(historyMemento);
        }

        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sets a font size and width 100 on every top-level item in the tree. pSizeInfo is parsed
        /// with Convert.ToInt32, so non-numeric text throws FormatException and null gives 0.
        /// </summary>
        private void OnFontSizeChanged(string pSizeInfo)
        {
            List<ZpsClItem> list = new List<ZpsClItem>();
            int frmwidth = 100;
            int FontSize = Convert.ToInt32(pSizeInfo);
            List<IMemento> retlist = new List<IMemento>();
            (this.OperatingTreeList.AllNodes(false) as List<TreeListNode>).ForEach(tn =>
            {
                TreeListNode forcusedNode = tn;
                while (forcusedNode.ParentNode != null)
                {
                    forcusedNode = forcusedNode.ParentNode;
                }
                // Several nodes share a root. retlist is handed to AccessNodeType through
                // Fxgc.retList and read back here, so a root already owned by an entry in it is
                // skipped.
                if (retlist.Exists(x => x.IsOwner(this, forcusedNode)))
                {
                    // Leaves only this lambda call; ForEach moves on to the next node.
                    return;
                }
                ZpsClItem zpsClItem = ZpsClItem.FromNode(forcusedNode);
                if (zpsClItem != null)
                {
                    zpsClItem.AccessNodeType(new Fxgc
                    {
                        fontsize = FontSize,
                        frmwidth = frmwidth,
                        retList=retlist,
                    });
                    list.Add(zpsClItem);
                }
            });

            Action<ZpsClItem, List<IMemento>> 清空项目标识 = null;

            IDocumentWorkspace work1 = this._workspace;
            IHistoryMemento historyMemento1 = new RecoveryMemento(work1, (IDocumentWorkspace work) =>
            {
                if (清空项目标识 == null)
                {
                    清空项目标识 = (p, 备忘列表) => p.AccessNodeType(new Fxgc
                    {
                        symboltype = 0,
                        frmwidth = 130,
                    });
                }
                // Both memento actions reset each collected item to symbol type 0 and width 130,
                // not to a font size, and they pass retlist as the memento list.
                list.ForEach(项目 => 清空项目标识(项目, retlist));
                this.OperatingTreeList.RefreshDataSource();
                return new RecoveryMemento(work, null);
            });
            this._workspace.HistoryRecorder.RecordAndRedo(historyMemento1);
            IDocumentWorkspace work2 = this._workspace;
            IHistoryMemento historyMemento = new RecoveryMemento(work2, delegate (IDocumentWorkspace work)
            {
                List<IMemento> list1 = retlist;
                return new RecoveryMemento(work, delegate (IDocumentWorkspace iwork)
                {
                    list.ForEach(项目 => 清空项目标识(项目, list1));
                    this.OperatingTreeList.RefreshDataSource();
                    return new RecoveryMemento(iwork, null);
                });
            });
            this._workspace.HistoryRecorder.Record(historyMemento);
        }



        /// <summary>
        /// Clicking the colour picker puts comboBoxEdit1 back to its first entry.
        /// </summary>
        private void colorEdit1_Click(object sender, EventArgs e)
        {
            comboBoxEdit1.SelectedIndex = 0;
        }

        /// <summary>
        /// Clicking the symbol combo also puts comboBoxEdit1 back to its first entry.
        /// </summary>
        private void comboBoxEdit2_Click(object sender, EventArgs e)
        {
            comboBoxEdit1.SelectedIndex = 0;
        }

        /// <summary>
        /// Collects the root item above the focused node, so the list holds at most one item. As a
        /// side effect it resets that item's symbol type to 0 and width to 130 before returning it.
        /// </summary>
        List<ZpsClItem> GetZpsCls()
        {
            List<ZpsClItem> retlist = new List<ZpsClItem>();
            TreeListNode focusedNode = OperatingTreeList.FocusedNode;
            if (focusedNode == null)
            {
                focusedNode = OperatingTreeList.AllNodes(false)[0];
            }
            while (focusedNode.ParentNode != null)
            {
                focusedNode = focusedNode.ParentNode;
            }
            ZpsClItem fxgc = ZpsClItem.FromNode(focusedNode);
            if (fxgc != null)
            {
                fxgc.AccessNodeType(new Fxgc
                {
                    symboltype = 0,
                    frmwidth = 130,
                });
                retlist.Add(fxgc);
            }
            return retlist;

        }

        /// <summary>
        /// Applies symbol type 3 with width 130 to the root item above the focused node, the same
        /// value ChangeRowSymbol gives the third list text. It then registers the same pair of
        /// reset mementos.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            List<ZpsClItem> list = new List<ZpsClItem>();
            List<IMemento> mementos = new List<IMemento>();

            TreeListNode focusedNode = OperatingTreeList.FocusedNode;
            if (focusedNode == null)
            {
                focusedNode = OperatingTreeList.AllNodes(false)[0];
            }
            while (focusedNode.ParentNode != null)
            {
                focusedNode = focusedNode.ParentNode;
            }
            ZpsClItem zpsClItem = ZpsClItem.FromNode(focusedNode);
            if (zpsClItem != null)
            {
                zpsClItem.AccessNodeType(new Fxgc
                {
                    symboltype = 3,
                    frmwidth = 130,
                });
                list.Add(zpsClItem);
            }
            

            Action<ZpsClItem, List<IMemento>> 清空项目标识 = null;

            IDocumentWorkspace work1 = this._workspace;
            IHistoryMemento historyMemento1 = new RecoveryMemento(work1, (IDocumentWorkspace work) =>
            {
                if (清空项目标识 == null)
                {
                    清空项目标识 = (p, 备忘列表) => p.AccessNodeType(new Fxgc
                    {
                        symboltype = 0,
                        frmwidth = 130,
                    });
                }
                list.ForEach(项目 => 清空项目标识(项目, mementos));
                this.OperatingTreeList.RefreshDataSource();
                return new RecoveryMemento(work, null);
            });
            this._workspace.HistoryRecorder.RecordAndRedo(historyMemento1);
            IDocumentWorkspace work2 = this._workspace;
            IHistoryMemento historyMemento = new RecoveryMemento(work2, delegate (IDocumentWorkspace work)
            {
                List<IMemento> list1 = mementos;
                return new RecoveryMemento(work, delegate (IDocumentWorkspace iwork)
                {
                    清空项目标识(zpsClItem, list1);
                    this.OperatingTreeList.RefreshDataSource();
                    return new RecoveryMemento(iwork, null);
                });
            });
            this._workspace.HistoryRecorder.Record(historyMemento);
        }

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both if-chains on comboBoxEdit2 match by text, not by index, so
        /// renaming an item needs matching edits there. Init selects whichever item comes first.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.button1 = new System.Windows.Forms.Button();
            this.colorEdit1 = new DevExpress.XtraEditors.ColorEdit();
            this.button2 = new System.Windows.Forms.Button();
            this.rdbtnGc = new System.Windows.Forms.RadioButton();
            this.rdbtnDx = new System.Windows.Forms.RadioButton();
            this.rdbtnDw = new System.Windows.Forms.RadioButton();
            this.rdbtnFx = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new System.Drawing.Point(80, 12);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit1.Size = new System.Drawing.Size(150, 20);
            this.comboBoxEdit1.TabIndex = 1;
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            // 
            // comboBoxEdit2
            // 
            this.comboBoxEdit2.Location = new System.Drawing.Point(80, 38);
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit2.Properties.Items.AddRange(new object[] {
            "运输单价",
            "采购保管费",
            "损耗",
            "损耗金额",
            "采保损耗后单价",
            "运输损耗后单价",
            "输出框"});
            this.comboBoxEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit2.Size = new System.Drawing.Size(150, 20);
            this.comboBoxEdit2.TabIndex = 3;
            this.comboBoxEdit2.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit2_SelectedIndexChanged);
            this.comboBoxEdit2.Click += new System.EventHandler(this.comboBoxEdit2_Click);
            // 
            // colorEdit1
            // 
            this.colorEdit1.EditValue = System.Drawing.Color.White;
            this.colorEdit1.Location = new System.Drawing.Point(80, 64);
            this.colorEdit1.Name = "colorEdit1";
            this.colorEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEdit1.Size = new System.Drawing.Size(150, 20);
            this.colorEdit1.TabIndex = 4;
            this.colorEdit1.EditValueChanged += new System.EventHandler(this.colorEdit1_EditValueChanged);
            this.colorEdit1.Click += new System.EventHandler(this.colorEdit1_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(80, 118);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 23);
            this.button1.TabIndex = 9;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(160, 118);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(70, 23);
            this.button2.TabIndex = 10;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // rdbtnGc
            // 
            this.rdbtnGc.AutoSize = true;
            this.rdbtnGc.Location = new System.Drawing.Point(14, 92);
            this.rdbtnGc.Name = "rdbtnGc";
            this.rdbtnGc.TabIndex = 5;
            this.rdbtnGc.TabStop = true;
            this.rdbtnGc.UseVisualStyleBackColor = true;
            // 
            // rdbtnDx
            // 
            this.rdbtnDx.AutoSize = true;
            this.rdbtnDx.Location = new System.Drawing.Point(68, 92);
            this.rdbtnDx.Name = "rdbtnDx";
            this.rdbtnDx.TabIndex = 6;
            this.rdbtnDx.UseVisualStyleBackColor = true;
            // 
            // rdbtnDw
            // 
            this.rdbtnDw.AutoSize = true;
            this.rdbtnDw.Location = new System.Drawing.Point(122, 92);
            this.rdbtnDw.Name = "rdbtnDw";
            this.rdbtnDw.TabIndex = 7;
            this.rdbtnDw.UseVisualStyleBackColor = true;
            // 
            // rdbtnFx
            // 
            this.rdbtnFx.AutoSize = true;
            this.rdbtnFx.Location = new System.Drawing.Point(176, 92);
            this.rdbtnFx.Name = "rdbtnFx";
            this.rdbtnFx.TabIndex = 8;
            this.rdbtnFx.UseVisualStyleBackColor = true;
            // 
            // 标记Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(248, 153);
            this.Controls.Add(this.rdbtnFx);
            this.Controls.Add(this.rdbtnDw);
            this.Controls.Add(this.rdbtnDx);
            this.Controls.Add(this.rdbtnGc);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.colorEdit1);
            this.Controls.Add(this.comboBoxEdit2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(this.label1);
            this.Name = "标记Form";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
