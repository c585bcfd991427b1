/*
 * Lists items that share a ration with a default item, and inserts them into the open document as
 * mementos when DoAction runs. Before DoAction is called, DefaultDe and Workspace must be set, and
 * SameDeList too unless the project is flagged IsHenan6. Each list entry is owner-drawn as a
 * single line of text. Items_Modified and Dehs_FactorChanged both project the document manager's
 * content into lists of delegate-backed mementos. They read the same draw-manager dictionary to
 * supply counts.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.CombineForm;
using RaldaZa.QD2013.QDCommon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    public partial class DocumentSameRationNavigationFrm : Form,ICombineInterface
    {
        private Font font;

        private System.ComponentModel.IContainer components;
        private ListBox lbItems;
        private Panel panel1;
        private CheckBox checkBox1;

        public XmItem DefaultDe { get; set; }

        public IDocumentWorkspace Workspace { get; set; }

        public List<XmItem> SameDeList { get; set; }

        public DocumentSameRationNavigationFrm()
        {
            InitializeComponent();
        }

        public DocumentSameRationNavigationFrm(Form owner)
        {
            Owner = owner;
            InitializeComponent();
        }

        public void CombineFormInit()
        {
            Text = "DocumentSameRationNavigationFrm";
        }

        private string _actionName;
        public string ActionName { get { return _actionName; } set { _actionName = value; } }

        private void lbItems_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;

            var control = (ListBox) sender;
            // The highlight colour is used only when the list has focus and this index is
            // selected. The background fill below is chosen from the brush, so text and background
            // always change together.
            var brush = control.Focused && (control.SelectedIndices.Contains(e.Index) || control.SelectedIndex == e.Index)
                ? SystemBrushes.HighlightText
                : SystemBrushes.ControlText;
            e.Graphics.FillRectangle(brush == SystemBrushes.HighlightText ? SystemBrushes.Highlight : SystemBrushes.Window, e.Bounds);

            // The cast assumes every list entry is an XmItem. Each line shows code, name, rate and
            // machine id separated by single spaces.
            var item = (XmItem) lbItems.Items[e.Index];
            var text = $"{item.IndentifyCode} {item.Name} {item.Rate} {item.MachineId}";
            e.Graphics.DrawString(text, control.Font, brush, e.Bounds);

        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        public void DoAction()
        {
            // IsHenan6 projects ask the controller to build the mementos, passing the check box
            // state. Other projects pair each SameDeList item with DefaultDe. RelMem is null
            // whenever DefaultDe is not a DeMachineMemento.
            var items = Workspace.XmInfo.IsHenan6
                    ? DocumentController.TryCreateSameDeMemento(Workspace.DocumentManager.Text, DefaultDe,
                        checkBox1.Checked)
                    : SameDeList.Select(
                        item =>
                            new DeMachineMemento
                            {
                                De = item,
                                RelMem = DefaultDe as DeMachineMemento
                            }).ToList();

            foreach (var item in items)
            {
                // Type "C" items need a first machine child. When DefaultDe already has one, that
                // same object is attached to the item.
                if (item.De.Type == "C")
                {
                    var childs = DefaultDe.GetFirstChild(XmElementType.DeMachine);
                    if (childs.Any())
                        item.De.SetFirstChild(childs.First() as XmItem);
                    else
                    {
                        // When DefaultDe has no machine child, its tree node's direct node is
                        // looked up. A default child is inserted into that node's table, and a
                        // second CreateDefautlChild call supplies the item's own first child. If
                        // the node is not found, the item is left without a child.
                        var defaultmach =
                             (Workspace.CurrentElementView.TableView.TreeList.GetNodeByTag(DefaultDe) as IXmTree)?.DirectNode;
                        if (defaultmach != null)
                        {
                            ((UIXmTable)defaultmach.PluginInstanceUI as ITableMachine).Insert(item.De
                               .CreateDefautlChild() as XmItem);
                            item.De.SetFirstChild(item.De.CreateDefautlChild() as XmItem);
                        }
                    }
                }
            }

            // The write record is opened before the insert. It is saved only when Insert reports
            // success.
            Workspace.CreateFileWriteRecord();
            if (Workspace.Insert(items))
            {
                Workspace.SaveRecord();
            }
        }

        private IEnumerable<IMemento> Items_Modified()
        {
            var dic = DocumentController.DrawXmItemManager.GetDictionary();
            // A null Content yields an empty list. Otherwise each value becomes one log entry
            // whose Number comes from the draw-manager dictionary, or 0 when the value has no
            // entry. RAW_CONTENT is the additional string with "()" appended.
            return Workspace.DocumentManager.Content == null ? new List<IMemento>() : Workspace.DocumentManager.Content.Values.Select(x => new DePubHsLog()
            {
                AdditionalCoefficient = x.Rate,
                Child = new XmItem(),
                C0 = x.Bh,
                Name = x.Name,
                RAW_CONTENT = x.GetAdditionalString+"()",
                Totalvalue = 0,
                Tzxs = 0,
                Xxjj = new XmItem(),
                Zdjj = new XmItem(),
                Gljj = new XmItem(),
                Value1 = 0,
                Number = dic.ContainsKey(x) ? dic[x].Number : 0,
                SupperValue = x.SupperValue
            }).ToList().ConvertAll(x =>
            {
                // Copying into a local gives each delegate its own captured log, so every memento
                // returns its own entry.
                DePubHsLog hslog = x;
                return (IMemento)new MementoDelegate(() => hslog);
            });
        }

        private IEnumerable<IMemento> Dehs_FactorChanged()
        {
            var dic = DocumentController.DrawXmItemManager.GetDictionary();
            // Mirrors Items_Modified but builds HLItem entries. Sl takes the dictionary count, or
            // 0 when missing, and Value carries the additional string without the "()" suffix.
            return Workspace.DocumentManager.Content == null ? new List<IMemento>() : Workspace.DocumentManager.Content.Values.Select(x => new HLItem()
            {
                Color = x.HsColorStr,
                Fhxs = x.Rate,
                Isxxphs = false,
                Quota = new XmItem(),
                Sbdm = x.Bh,
                Sbmc = x.Name,
                Value = x.GetAdditionalString,
                Rate = 0,
                Sl = dic.ContainsKey(x) ? dic[x].Number : 0,
                Units = new Unit()
            }).ToList().ConvertAll(x =>
            {
                HLItem hlItem = x;
                return (IMemento)new MementoDelegate(() => hlItem);
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
