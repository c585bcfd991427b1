using RaldaZa.QD2013.WorkSpace.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SmartAudit.Service
{
    /// <summary>
    /// The 合理性 page of the audit report window: the bill workbook (CommonUtilQDJWB.Path) whose
    /// projects are checked, its project list (_filter) and the cards shown while the list is empty
    /// (_emptyState) or not yet checked (_filter.ActiveCheckReminder). The last one made is the one
    /// the window works with (ActiveInstance).
    /// </summary>
    public class SmartAuditForm : Form
    {
        public static SmartAuditForm ActiveInstance { get; private set; }

        /// <summary>True while the window shows its 工程 page, false on 合理性 and 对标.</summary>
        public bool IsGongcheng { get; set; }

        public Panel _v2Container;
        public SmartAuditFilter _filter;
        public Label _emptyState;

        /// <summary>The workbook last opened (null before one is).</summary>
        public string OpenedBook { get; private set; }

        public SmartAuditForm()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            _v2Container = new Panel { Dock = DockStyle.Fill, Visible = false };
            _filter = new SmartAuditFilter();
            _emptyState = new Label { Text = "暂无检测项目，请先选择清单计价文件。", Dock = DockStyle.Top, Visible = false };
            _v2Container.Controls.Add(_emptyState);
            _v2Container.Controls.Add(_filter.ActiveCheckReminder);
            Controls.Add(_v2Container);
            ActiveInstance = this;
        }

        /// <summary>
        /// Opens the chosen bill workbook: its projects become the page's list.
        /// </summary>
        public void _openWorkBook()
        {
            string path = CommonUtilQDJWB.Path;
            if (string.IsNullOrEmpty(path) || !File.Exists(path) || !CommonUtilQDJWB.IsSupportedWorkbookExtension(path))
                return;
            OpenedBook = path;
            _filter.Bind();
        }
    }

    /// <summary>
    /// The project list of the 合理性 page: the projects of the last check (FileResultBook's
    /// sidebar items) and the reminder shown until they are checked.
    /// </summary>
    public class SmartAuditFilter
    {
        public SmartAuditFilter()
        {
            Rows = new List<SmartAuditProjectCheckItem>();
            ActiveCheckReminder = new Label { Text = "请点击“检查开始”进行检测。", Dock = DockStyle.Top, Visible = false };
        }

        public List<SmartAuditProjectCheckItem> Rows { get; private set; }

        public Label ActiveCheckReminder { get; private set; }

        /// <summary>Fills the list again from the last check's items.</summary>
        public void Bind()
        {
            Rows.Clear();
            if (FileResultBook._sidebarItems != null)
                Rows.AddRange(FileResultBook._sidebarItems);
        }
    }

    /// <summary>The bill workbook the 合理性 page checks.</summary>
    public static class CommonUtilQDJWB
    {
        public static string Path { get; set; }

        /// <summary>Set when the workbook changed since the last check.</summary>
        public static bool IsModify { get; set; }

        public static bool IsSupportedWorkbookExtension(string path)
        {
            string ext = System.IO.Path.GetExtension(path ?? "").ToLowerInvariant();
            return ext == ".xls" || ext == ".xlsx";
        }
    }

    /// <summary>The timers of the audit pages (Time_ShowLight lights the start button after a change).</summary>
    public static class Timers
    {
        public static readonly Timer Time_ShowLight = new Timer { Interval = 500 };
    }

    /// <summary>The audited projects of the user's check run.</summary>
    public static class ScanResultBookManager
    {
        public static readonly List<SmartAuditProjectCheckItem> UserProject = new List<SmartAuditProjectCheckItem>();
    }

    /// <summary>The result book of the last check: the items listed in the window's sidebar.</summary>
    public static class FileResultBook
    {
        public static List<SmartAuditProjectCheckItem> _sidebarItems = new List<SmartAuditProjectCheckItem>();
    }
}
