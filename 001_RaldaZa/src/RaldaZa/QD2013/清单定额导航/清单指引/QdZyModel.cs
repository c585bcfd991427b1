/*
 * Models the data the bill guide pane reads. There is one XmWorkspace per IDocumentWorkspace, kept
 * in a weak table, together with its XmDocument, current bill and current ration. Rows of six
 * string cells (XmStringRowItem and XmStringColumnItem) carry values and attributes, and
 * XmModelUtility and Notations turn quantity expressions into numbers and back. XmDocumentService
 * holds the workspace the pane last set. ExpansionViewInvokeManager applies actions to a
 * workspace: adding rations under the current bill as one history step, or hiding views by name.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.清单定额导航.清单指引
{
    /// <summary>
    /// 清单指引窗格所读的工作区：工作区本身、其工程（XmDocument）与最近成为当前的清单、定额行
    /// </summary>
    public class XmWorkspace
    {
        /// <summary>
        /// ConditionalWeakTable holds its keys weakly, so an XmWorkspace lives only as long as its
        /// IDocumentWorkspace, and repeated lookups for one workspace return the same instance.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IDocumentWorkspace, XmWorkspace> Workspaces =
            new System.Runtime.CompilerServices.ConditionalWeakTable<IDocumentWorkspace, XmWorkspace>();

        private XmWorkspace(IDocumentWorkspace workspace)
        {
            Workspace = workspace;
            XmDocument = new XmDocument(workspace);
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            // When an item becomes active, CurrentItem is set to that item's parent if the parent
            // is an XmItem, and otherwise to the item itself. For a ration under a bill this gives
            // the bill; a null argument clears CurrentItem.
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += (sender, e) => CurrentItem = e.Arg == null ? null : (e.Arg.Parent as XmItem ?? e.Arg);
        }

        /// <summary> 工作区对应的一个（同一工作区取同一个） </summary>
        public static XmWorkspace Of(IDocumentWorkspace workspace)
        {
            // GetValue runs the factory only on the first call for a given workspace and is
            // thread-safe. A null workspace is answered with null here, because the table rejects
            // null keys.
            return workspace == null ? null : Workspaces.GetValue(workspace, w => new XmWorkspace(w));
        }

        public IDocumentWorkspace Workspace { get; private set; }

        public XmDocument XmDocument { get; private set; }

        /// <summary> 当前的清单：最近成为当前的项，定额成为当前时为其所属的清单 </summary>
        public XmItem CurrentItem { get; set; }

        /// <summary> 当前的定额行（定额方式下回写的对象）；没有时为 null </summary>
        public XmStringColumnItem CurrentRation { get; set; }
    }

    /// <summary>
    /// 工作区的工程：便捷清单（最近显示指引的清单）与项目特征状态
    /// </summary>
    public class XmDocument
    {
        public XmDocument(IDocumentWorkspace workspace)
        {
            Workspace = workspace;
            XmTzStatus = new XmTzStatus();
        }

        public IDocumentWorkspace Workspace { get; private set; }

        /// <summary> 最近显示指引的清单 </summary>
        public XmItem ConvenientQd { get; set; }

        public XmTzStatus XmTzStatus { get; private set; }

        /// <summary> 工作内容改动后：便捷清单各工作内容的工程量按其指引行重算 </summary>
        public void ResetWorkContent()
        {
            if (ConvenientQd == null)
                return;
            // Works and LGItems are matched by index. Work i takes the quantity in column 5 of
            // guide row i, but only when its own quantity cell is empty; a filled cell is kept.
            // Example: if Works[2][5] is "" and LGItems[2] holds "12.5" in column 5, the work gets
            // "12.5".
            for (int i = 0; i < ConvenientQd.Works.Count; i++)
            {
                XmStringRowItem guide = XmModelUtility.GetLGItemByPid(ConvenientQd, i);
                if (guide != null && string.IsNullOrEmpty(ConvenientQd.Works[i][5].Value))
                    ConvenientQd.Works[i][5].Value = guide.Columns[5].Value;
            }
        }
    }

    /// <summary>
    /// 项目特征状态：定额是否随项目特征换算
    /// </summary>
    public class XmTzStatus
    {
        public bool isRationHs { get; set; }
    }

    /// <summary>
    /// 属性表：没有的属性读作 null
    /// </summary>
    public class XmAttributes
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public string this[string name]
        {
            get
            {
                string value;
                return _values.TryGetValue(name, out value) ? value : null;
            }
            set { _values[name] = value; }
        }
    }

    /// <summary>
    /// 一行的一格：值、属性（Formula 为工程量表达式）与所在行
    /// </summary>
    public class XmStringColumnItem
    {
        private string _value = "";

        public XmStringColumnItem(XmStringRowItem parent)
        {
            Parent = parent;
            Attributes = new XmAttributes();
        }

        public string Value
        {
            get { return _value; }
            // Assigning null stores the empty string, so Value is never null.
            set { _value = value ?? ""; }
        }

        public XmAttributes Attributes { get; private set; }

        public XmStringRowItem Parent { get; private set; }

        /// <summary> 所在行各格的值（一行） </summary>
        public string[,] DataView
        {
            get
            {
                // Builds a 1-by-N array, where N is the row's column count, and copies each cell's
                // value in column order. Every read returns a new array.
                var view = new string[1, Parent.Columns.Count];
                for (int i = 0; i < Parent.Columns.Count; i++)
                    view[0, i] = Parent.Columns[i].Value;
                return view;
            }
        }
    }

    /// <summary>
    /// 一行的各格与行名
    /// </summary>
    public class XmColumnList : List<XmStringColumnItem>
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// 工作内容或指引的一行：0 编号、1 内容、2 单位、3 单价、4 定额编号、5 工程量；ChildCount 为其下的定额数
    /// </summary>
    public class XmStringRowItem
    {
        public const int ColumnCount = 6;

        public XmStringRowItem(params string[] values)
        {
            Columns = new XmColumnList();
            Attributes = new XmAttributes();
            // Exactly ColumnCount cells are always created: missing values become "" and values
            // past the sixth are ignored. Example: new XmStringRowItem("1", "x") gives the cells
            // "1", "x", "", "", "", "".
            for (int i = 0; i < ColumnCount; i++)
                Columns.Add(new XmStringColumnItem(this) { Value = i < values.Length ? values[i] : "" });
        }

        public XmColumnList Columns { get; private set; }

        public XmStringColumnItem this[int index]
        {
            get { return Columns[index]; }
        }

        public string Value { get; set; } = "";

        public XmAttributes Attributes { get; private set; }

        public int ChildCount { get; set; }
    }

    /// <summary>
    /// 清单、工程量表达式的换算
    /// </summary>
    public static class XmModelUtility
    {
        /// <summary> 清单编号：id 为项的 ID（Guid）时取该项的编号，否则取“^”前的部分 </summary>
        public static string GetQdBh(string id)
        {
            if (string.IsNullOrEmpty(id))
                return "";
            // Returns the text before the first '^', or the whole id when it has no '^'. Example:
            // "010101001^abc" gives "010101001".
            return id.Split('^')[0];
        }

        /// <summary> 工程量表达式的值；不能算出时为 0 </summary>
        public static double GetGclBds(string exp)
        {
            if (string.IsNullOrWhiteSpace(exp))
                return 0;
            try
            {
                // DataTable.Compute evaluates the text as a data-column expression, so "2*(3+1.5)"
                // gives 9. Any syntax error, unknown name or non-numeric result is caught and
                // yields 0.
                object value = new System.Data.DataTable().Compute(exp, null);
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary> 数值的工程量表达式（去掉多余的小数位） </summary>
        public static string GetGclBds(double value)
        {
            // Rounds to six decimals and formats with the invariant culture, so the separator is
            // always a period and trailing zeros vanish. Examples: 1.23456789 gives "1.234568",
            // and 2.0 gives "2".
            return Math.Round(value, 6).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary> 清单的第 pid 个工作内容的指引行；pid 小于 0 或没有时为 null </summary>
        public static XmStringRowItem GetLGItemByPid(XmItem qd, int pid)
        {
            // A pid at or beyond LGItems.Count also gives null, so callers can walk Works without
            // first checking that both lists have the same length.
            if (qd == null || pid < 0 || pid >= qd.LGItems.Count)
                return null;
            return qd.LGItems[pid];
        }

        /// <summary> 指引行的工程量：其工程量格的表达式（Formula，没有时取值） </summary>
        public static double CalcRationXZGCLL(XmStringRowItem item)
        {
            // Column 5 is the quantity cell, and a Formula attribute takes precedence over the
            // cell value. Example: Formula "3*4" gives 12 whatever the value; with no Formula, a
            // value of " 7.5 " gives 7.5. An empty Formula is not null, so it gives 0 rather than
            // falling back to the value.
            XmStringColumnItem column = item.Columns[5];
            return GetGclBds(column.Attributes["Formula"] ?? Notations.DecodeAttributeFromPan(column.Value));
        }

        public static string DecodeAttribute(string value)
        {
            return Notations.DecodeAttributeFromPan(value);
        }
    }

    /// <summary>
    /// 定额的判断
    /// </summary>
    public static class RationUtility
    {
        /// <summary> 文字是否为一条完好的清单编号（9 位或 12 位数字） </summary>
        public static bool IsOkBill(string text)
        {
            text = (text ?? "").Trim();
            // Surrounding whitespace is ignored and null counts as empty text, which fails.
            // char.IsDigit also accepts non-ASCII Unicode decimal digits.
            return (text.Length == 9 || text.Length == 12) && text.All(char.IsDigit);
        }
    }

    /// <summary>
    /// 格中显示的数值的编码：显示为不带多余零的数，读回时去掉显示的空白
    /// </summary>
    public static class Notations
    {
        public static string EncodeAttributeFulltemFromPan(double value)
        {
            return XmModelUtility.GetGclBds(value);
        }

        public static string EncodeAttributeFulltemFromPan(string value)
        {
            double number;
            // Text that parses as a number is reformatted through GetGclBds(double), so "1.500"
            // becomes "1.5". Any other text is returned unchanged, and null becomes "".
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? EncodeAttributeFulltemFromPan(number) : (value ?? "");
        }

        public static string DecodeAttributeFromPan(string value)
        {
            return (value ?? "").Trim();
        }
    }

    /// <summary>
    /// 用户设置节（CxXmSettings/UserSetting）：键值各一项
    /// </summary>
    public class UserSettingSection : ConfigurationSection
    {
        /// <summary>
        /// The empty property name together with IsDefaultCollection makes the section's add/remove
        /// child elements form the key-value collection directly.
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public KeyValueConfigurationCollection Settings
        {
            get { return (KeyValueConfigurationCollection)base[""]; }
        }
    }

    /// <summary>
    /// 当前工作区的服务：刷新主视图、取当前工作区
    /// </summary>
    public static class XmDocumentService
    {
        /// <summary> 当前的工作区（最近由窗格设定） </summary>
        public static XmWorkspace Current { get; set; }

        public static XmWorkspace GetCurrent()
        {
            return Current;
        }

        /// <summary> 重新显示当前工作区的主视图 </summary>
        public static void CurrentRefreshMainView()
        {
            // Nothing is refreshed when no workspace has been set, when it is not a
            // DocumentWorkspace, or when it has no active expansion view.
            DocumentWorkspace workspace = Current == null ? null : Current.Workspace as DocumentWorkspace;
            if (workspace != null && workspace.ActiveExpansionView != null)
                workspace.ActiveExpansionView.RefreshView(true);
        }
    }

    /// <summary>
    /// 窗格调用的动作名
    /// </summary>
    public enum actionNames
    {
        定额调整
    }
}

namespace RaldaZa.QD2013.清单定额导航.清单指引
{
    /// <summary>
    /// 窗格之间的动作：定额调整把指引的定额放到当前清单下；Hide 把窗格收起。记下最近一次所调用的
    /// </summary>
    public class ExpansionViewInvokeManager
    {
        /// <summary> 最近一次调用的动作与参数 </summary>
        public object[] LastInvoked { get; private set; }

        /// <summary>
        /// 定额调整：codes 中各定额编号（已有的不重复）作为定额放到当前清单下：工程中该编号的定额整条复制（没有时只有编号），
        /// 作为工作区历史的一步，页面随之重新显示；isReplace 时先去掉清单原有的定额
        /// </summary>
        public void Invoke(XmWorkspace workspace, actionNames action, bool isReplace, bool isAuto, bool isTop, object ris, string[] codes)
        {
            // The call is recorded before any check, so LastInvoked changes even when the action
            // does nothing.
            LastInvoked = new object[] { action, isReplace, isAuto, isTop, ris, codes };
            XmItem qd = workspace == null ? null : workspace.CurrentItem;
            if (qd == null || action != actionNames.定额调整)
                return;
            // The children are copied with ToList first, so they can be removed from qd.XmItems
            // while the loop runs.
            if (isReplace)
                foreach (XmItem old in qd.XmItems.Cast<XmItem>().ToList())
                    qd.XmItems.Remove(old);
            // All items of the document are read once, before the action, and serve as the pool in
            // which each code is looked up.
            List<XmItem> all = workspace.Workspace.Document.GetXmItems(true);
            workspace.Workspace.Runer.PerformAction(w =>
            {
                var added = new List<IMemento>();
                // Codes are trimmed and blank ones skipped. A code already under the bill and not
                // Deleted is skipped too, which also keeps a code repeated in codes from being
                // added twice.
                foreach (string code in codes.Select(c => c.Trim()).Where(c => c.Length > 0))
                    if (!qd.XmItems.Cast<XmItem>().Any(x => x.BH == code && !x.Deleted))
                    {
                        // Only items whose Parent is an XmItem count as sources. The first match
                        // is cloned; when there is none, a new item carries just the code.
                        XmItem source = all.FirstOrDefault(x => x.BH == code && !x.Deleted && x.Parent is XmItem);
                        XmItem ration = source == null ? new XmItem { BH = code } : source.Clone();
                        qd.XmItems.Add(ration);
                        added.Add(new ElementAddMemento(ration));
                    }
                // When nothing was added, the delegate returns null instead of an empty group;
                // otherwise all additions share one group named 定额调整.
                return added.Count == 0 ? null : new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup("定额调整", added);
            }, false);
            workspace.Workspace.RefreshView();
        }

        /// <summary>
        /// Hide：把名为 viewName 的窗格收起（hide 为 false 时显示）
        /// </summary>
        public void Invoke(string action, XmWorkspace workspace, string viewName, bool hide)
        {
            LastInvoked = new object[] { action, viewName, hide };
            // The workspace must itself be a Control. Find with true searches all nested children
            // by Name, so every control named viewName is shown or hidden.
            var control = workspace == null ? null : workspace.Workspace as System.Windows.Forms.Control;
            if (control == null || action != "Hide")
                return;
            foreach (System.Windows.Forms.Control view in control.Controls.Find(viewName, true))
                view.Visible = !hide;
        }
    }
}
