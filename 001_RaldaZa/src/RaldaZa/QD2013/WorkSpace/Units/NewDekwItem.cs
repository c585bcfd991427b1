/*
 * Holds one entry of the ration-correction check: the project ration and the sub-project it sits
 * in, the correction steps and their undo steps, plus the state of its row in the correction
 * window. The row's cells live in Vals, keyed by name, and SetValue is the one way to change them.
 * HldmSetVal2 writes the 调整内容 cell together with the matching properties. Only when the entry is a
 * DekwModifyHlOpr does it also attach a DekwHldmInfo.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.定额勘误.Oprs;

namespace RaldaZa.QD2013.WorkSpace.Units
{
    /// <summary>
    /// 勘误检查的一项：勘误文件点名的、工程中有的一条定额，及对它的勘误步骤
    /// </summary>
    public class NewDekwItem
    {
        public NewDekwFile OwnerFile { get; set; }

        public NewKwde Kwde { get; set; }

        /// <summary>
        /// 所勘误的定额
        /// </summary>
        public XmItem DETail { get; set; }

        /// <summary>
        /// 定额所在的分项
        /// </summary>
        public Fxgc FXTail { get; set; }

        public string Debh { get; set; }

        public string Demc { get; set; }

        /// <summary>
        /// 检查信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 执行本项
        /// </summary>
        public bool Apply { get; set; }

        /// <summary>
        /// Oprs and UndoOprs are get-only lists made with the item, so they are never null and are
        /// filled in place.
        /// </summary>
        public List<DekwOpr> Oprs { get; } = new List<DekwOpr>();

        /// <summary>
        /// 执行后可把定额还原的步骤（后执行的在前）
        /// </summary>
        public List<DekwOpr> UndoOprs { get; } = new List<DekwOpr>();

        // The row of the correction window: its kind, text, the file and sub-project it names, whether it is new
        // and applied (Tz), the log flags, the note and error text, the source it was read from, its tree node and
        // its cells (调整内容, 屏蔽栏, IsNew, Apply).
        public DekwItmeEumn Type { get; set; }
        public string Text { get; set; }
        public string FileMc { get; set; }
        public string FxMc { get; set; }
        public bool IsNew { get; set; }
        /// <summary>
        /// Tz starts true, so a new row counts as applied until it is cleared.
        /// </summary>
        public bool Tz { get; set; } = true;
        public bool forWhole { get; set; }
        public bool isLog { get; set; }
        public bool IsWholeInt { get; set; }
        public string Comlog { get; set; }
        public bool DekwFile { get; set; }
        public object RawSource { get; set; }
        public string UpdateChangeValue { get; set; }
        public string ErrMsg { get; set; }
        public string Annotation { get; set; }
        public TreeListNode Node { get; set; }
        public Color? BackColorState { get; private set; }

        /// <summary>
        /// The four preset cells mean SetValue on these names updates them in place and keeps their
        /// order first.
        /// </summary>
        public List<XmItemCellView> Vals { get; } = new List<XmItemCellView>
        {
            new XmItemCellView { Name = "调整内容" }, new XmItemCellView { Name = "屏蔽栏" },
            new XmItemCellView { Name = "IsNew" }, new XmItemCellView { Name = "Apply" }
        };

        /// <summary>
        /// 替换项的组成：每项一个替换值及其组成步骤
        /// </summary>
        public List<DekwKhOp> KhOps { get; } = new List<DekwKhOp>();

        /// <summary>
        /// 本项的勘误操作（行本身即操作，按其种类取用）
        /// </summary>
        public NewDekwItem GetDekwOpr()
        {
            // Both methods hand back this same instance, so a change made through either one
            // reaches this row.
            return this;
        }

        public NewDekwItem GetDekwOp()
        {
            return this;
        }

        public void SetValue(string name, object value, XmItemCellEditType editType)
        {
            // An unknown name appends a new cell after the existing ones. A repeated name
            // overwrites that cell's value and edit type, so no duplicate cell is made.
            XmItemCellView cell = Vals.FirstOrDefault(v => v.Name == name);
            if (cell == null) Vals.Add(cell = new XmItemCellView { Name = name });
            cell.Value = value;
            cell.EditType = editType;
        }

        public void ChangeBackColorState(Color? color)
        {
            // BackColorState has a private setter, so this method is the only way to change it,
            // null included.
            BackColorState = color;
        }

        /// <summary>
        /// 修改项的设置：调整内容、记录内容、栏目、文件名、记录对象种类、是否记录、是否整体
        /// </summary>
        public void HldmSetVal2(string content, string serialize, string fxMc, string fileMc, string logObjType, bool log, bool whole)
        {
            SetValue("调整内容", content, XmItemCellEditType.ComboBox);
            // UpdateChangeValue keeps the same text as the 调整内容 cell just set.
            UpdateChangeValue = content;
            FxMc = fxMc;
            FileMc = fileMc;
            isLog = log;
            forWhole = whole;
            // For any other kind of item, logObjType and serialize are not kept anywhere.
            var modify = this as DekwModifyHlOpr;
            if (modify != null)
                modify.Hldminfo = new DekwHldmInfo { LogObjType = logObjType, Serialize = serialize, UpdateChangeValue = content };
        }

        public override string ToString()
        {
            // Message wins over Text. For example, with Message null and Text "A", the result is
            // "A"; with both null, it is "".
            return Message ?? Text ?? string.Empty;
        }
    }
}
