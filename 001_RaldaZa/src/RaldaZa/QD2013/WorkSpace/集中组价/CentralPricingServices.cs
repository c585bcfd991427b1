using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The ids of the project settings the centralized pricing reads.
    /// </summary>
    public static class ConfigRuleSwitchCtrlXmlElement
    {
        /// <summary>The fee table setting (清单工程费) of a unit project.</summary>
        public static readonly PropKey QdGcf = new PropKey(1090, "QdGcf");

        /// <summary>The id the automatically worked-out bill quantity setting (id 1089) is kept under.</summary>
        public const int AutoCalculatedQdGcz = 10890;

        /// <summary>The settings an imported configuration may take the defaults of.</summary>
        public static readonly string[] SelectedXElement = new string[0];
    }

    /// <summary>
    /// The id of a project setting, by number and by name.
    /// </summary>
    public sealed class PropKey
    {
        public PropKey(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        public static implicit operator int(PropKey key)
        {
            return key.Id;
        }

        public static implicit operator string(PropKey key)
        {
            return key.Name;
        }
    }

    /// <summary>
    /// Runs a step and keeps its fault: V holds the result of the last step run this way.
    /// </summary>
    public static class AiUtil
    {
        public static object V { get; set; }

        /// <summary>
        /// Runs the step; returns the fault it met, null when none (with isCatchViewException the
        /// fault is logged too).
        /// </summary>
        public static object HandlerException(Action step, bool IsCatchViewException = true)
        {
            try
            {
                step();
                return null;
            }
            catch (Exception exception)
            {
                if (IsCatchViewException)
                    RaldaZa.Lib.LoggerFactory.ErrorLog.Error(exception.ToString());
                return exception;
            }
        }
    }

    /// <summary>
    /// The exports of the project's prices to the databases of the companion pricing tools (the
    /// 工料机 program): no such tool is on this machine, so each export is logged and writes nothing.
    /// </summary>
    public static class CrossSql
    {
        private static void Log(string what, string database, string table)
        {
            RaldaZa.Lib.LoggerFactory.ErrorLog.Info("[导出] " + what + " " + database + "/" + table + ": 未安装工料机程序，未导出");
        }

        public static void ExportGLJCSP1(string database, string table)
        {
            Log("工料机审批", database, table);
        }

        public static void ExportGLJCJF1(string database, string table)
        {
            Log("工料机计费", database, table);
        }

        public static void ExportSDF1()
        {
            Log("SDF", "", "");
        }

        public static void DcQd1(string database, string table)
        {
            Log("清单", database, table);
        }

        public static void DcGljcj1(string database, string table)
        {
            Log("工料机差价", database, table);
        }
    }

    /// <summary>
    /// The log and the debug switch of the project review.
    /// </summary>
    public static class CX
    {
        public static void Log(string text)
        {
            RaldaZa.Lib.LoggerFactory.ErrorLog.Info(text);
        }

        public static class Output
        {
            public static bool IsDebug { get; private set; }

            public static void SetDebug(bool isDebug)
            {
                IsDebug = isDebug;
            }
        }
    }

    /// <summary>
    /// The project file's bytes and temporary files; a scope made over a project file ends with
    /// nothing to do.
    /// </summary>
    public class CxIo : IDisposable
    {
        public CxIo(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public static byte[] GetMemoryFromFile(string path)
        {
            return File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
        }

        /// <summary>
        /// Deletes the temporary files (*.tmp) in the folder of the file given.
        /// </summary>
        public static void DelTempFilesInFolder(string path)
        {
            string folder = Directory.Exists(path) ? path : System.IO.Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;
            foreach (string file in Directory.GetFiles(folder, "*.tmp"))
                PelmelinUtils.DeleteFile(file);
        }

        public static void ClearHistory()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The file a project's report is written to.
    /// </summary>
    public class DriveType
    {
        public DriveType(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; private set; }
    }

    /// <summary>
    /// The workspaces the commands reach without being handed one.
    /// </summary>
    public static class WorkSpaces
    {
        /// <summary>
        /// The main window's active project workspace.
        /// </summary>
        public static ActionWorkspace DwgcWorkSpace
        {
            get
            {
                return new ActionWorkspace(Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace());
            }
        }
    }

    /// <summary>
    /// Builds a report of a project: the report's header text and the batch file given are
    /// written through the save given.
    /// </summary>
    public class DataProcessor
    {
        public void ExcuteSql(string header, byte[] batch, Action<string> save)
        {
            string text = header + Environment.NewLine + System.Text.Encoding.UTF8.GetString(batch ?? new byte[0]);
            if (save != null)
                save(text);
        }
    }

    /// <summary>
    /// Writes a workspace's project report to the project's report drive.
    /// </summary>
    public class ProgressBarHandle
    {
        private readonly IDocumentWorkspace _workspace;

        public ProgressBarHandle(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public void Save(string text)
        {
            Document project = _workspace == null ? null : _workspace.CurrentProject;
            if (project == null || project.Drive == null)
                return;
            File.WriteAllText(project.Drive.FilePath, text);
        }
    }

    /// <summary>
    /// The brand settings (品牌) a project picks: a name, its key and the windows it sets.
    /// </summary>
    [Serializable]
    public class CareProgrammeEditInfo
    {
        public string ProjName { get; set; }

        public string SIdKey { get; set; }

        public string Windows { get; set; }

        public string KeyValue { get; set; }

        /// <summary>
        /// The brand settings the unit project picked (its DictInfo).
        /// </summary>
        public Dictionary<string, CareProgrammeEditInfo> SearchPickBrand(Dwgc dwgc)
        {
            return dwgc == null ? new Dictionary<string, CareProgrammeEditInfo>() : new Dictionary<string, CareProgrammeEditInfo>(dwgc.DictInfo);
        }
    }

    /// <summary>
    /// Runs a check under the wait cursor with the caption given.
    /// </summary>
    public class CheakServicee
    {
        public bool? WaitDialog(string caption, Func<bool?> check)
        {
            Cursor before = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                return check();
            }
            finally
            {
                Cursor.Current = before;
            }
        }
    }

    /// <summary>
    /// The sign-in of the review service: no service answers here, so the sign-in is refused and
    /// the user is told.
    /// </summary>
    public static class SecurityService
    {
        public static bool? GetToken(IDocumentWorkspace workspace)
        {
            CxMsg.Info("项目审查需要登录审查服务，本机无法连接该服务。");
            return false;
        }
    }

    /// <summary>
    /// The program's texts by key; the default given stands for each.
    /// </summary>
    public static class LocalizationRecourceManager
    {
        public static string GetString(string key, string defaultText)
        {
            return defaultText;
        }
    }

    /// <summary>
    /// The reading of bid files (电子招标): their encrypted contents cannot be read here, so no
    /// file is read.
    /// </summary>
    public static class SecurityUtils
    {
        public static bool TryDecrypForDzzb(string file, out object info)
        {
            info = null;
            return false;
        }
    }

    /// <summary>
    /// Enters the machines, locks and software of a bid into a log.
    /// </summary>
    public class HardwareConfigService
    {
        public void SetHardwareInfo(SoftWareItem[] softWareItems, CspItem[] cspItems, HdItem[] hdItems, HdLogInfo hdLogInfo)
        {
            hdLogInfo.SoftWareItems.AddRange(softWareItems);
            hdLogInfo.CspItems.AddRange(cspItems);
            hdLogInfo.HdItems.AddRange(hdItems);
        }
    }

    /// <summary>
    /// The work of the enterprise indexes (企业指标), timed as a whole.
    /// </summary>
    public class 企业指标
    {
    }

    /// <summary>
    /// A table value of an index item: rows of cells, each cell referring to its item.
    /// </summary>
    public static class GL
    {
        public class CxTableValue
        {
            private readonly List<CxTableRow> _rows = new List<CxTableRow>();

            public List<CxTableRow> Rows
            {
                get { return _rows; }
            }
        }

        public class CxTableRow : List<CxTableCell>
        {
            /// <summary>
            /// The row's first cell when the row is wanted (match), else none.
            /// </summary>
            public CxTableCell FirstOrDefault(bool match)
            {
                return match && Count > 0 ? this[0] : null;
            }
        }

        public class CxTableCell
        {
            public object Reference { get; set; }
        }
    }

    /// <summary>
    /// The configuration file of the centralized pricing (json).
    /// </summary>
    public class ImportActionArg
    {
        public ImportActionArg()
        {
            Xf = new List<XfItem>();
            ScItem = new List<ScItemArg>();
            导入清单项 = "";
            导入指标 = "";
        }

        /// <summary>What the configuration changes: 1 files, 2 template rates, 4 hardware, 8 element properties.</summary>
        public int Lx { get; set; }

        public bool? 余额值 { get; set; }

        public bool? 费用分摊 { get; set; }

        /// <summary>The kinds of bill item whose parameters are taken (comma-separated).</summary>
        public string 导入清单项 { get; set; }

        /// <summary>The settings whose values become their defaults (comma-separated).</summary>
        public string 导入指标 { get; set; }

        public List<XfItem> Xf { get; set; }

        public List<ScItemArg> ScItem { get; set; }

        public object Fl { get; set; }

        public object Qh { get; set; }

        public object Ds { get; set; }

        public class XfItem
        {
            public string Bh { get; set; }

            public string Bz { get; set; }
        }

        public class ScItemArg
        {
            public bool Sfyj { get; set; }
        }
    }

    /// <summary>
    /// The fee rows of the sub-part works an item sums.
    /// </summary>
    public class ExpenseCollectionValue
    {
        public ExpenseCollectionValue(IEnumerable<Fxgc> fxgcs)
        {
            Fxgcs = fxgcs == null ? new List<Fxgc>() : fxgcs.ToList();
        }

        public List<Fxgc> Fxgcs { get; private set; }
    }

    /// <summary>
    /// A message worked out when it is asked for.
    /// </summary>
    public static class CxMsgAnonymous
    {
        public static CxMsgAnonymous<T> Create<T>(Func<T> make)
        {
            return new CxMsgAnonymous<T>(make);
        }
    }

    public class CxMsgAnonymous<T>
    {
        private readonly Func<T> _make;

        public CxMsgAnonymous(Func<T> make)
        {
            _make = make;
        }

        public void Invoke(Action<T> use)
        {
            use(_make());
        }
    }

    /// <summary>
    /// The change notes of the centralized pricing.
    /// </summary>
    public static class LogStupid
    {
        /// <summary>
        /// What the save changed in the list of the kind given: the codes of the committed items
        /// that the list before did not hold; no message when there are none.
        /// </summary>
        public static ChangeNote T10068_集中组价ChangeGClConfig(XmItem before, XmItem after, XmItem[] previewItems, XmItem[] committed, XmListType type)
        {
            var old = new HashSet<string>(before == null ? new string[0] : before.GetAllXmList().Select(p => p.BH ?? ""));
            List<string> added = (committed ?? new XmItem[0]).Select(p => p.BH ?? "").Where(p => !old.Contains(p)).Distinct().ToList();
            return new ChangeNote { Msg = added.Count == 0 ? null : type + "变更: " + string.Join("、", added) };
        }

        /// <summary>
        /// Logs the configuration imported.
        /// </summary>
        public static void ConfigToMailTemplate(ImportActionArg arg)
        {
            RaldaZa.Lib.LoggerFactory.ErrorLog.Info("[集中组价] 导入配置 Lx=" + arg.Lx);
        }

        public static readonly JSInvoke config集中组价IgnoreProprieties = new JSInvoke();

        public class ChangeNote
        {
            public string Msg { get; set; }
        }
    }

    /// <summary>
    /// Shows a short note over a window.
    /// </summary>
    public static class FormControllerHandle
    {
        public static void ShowTipMsg(Form form, string text, int seconds)
        {
            if (form != null && !form.IsDisposed)
                form.Text = text;
        }
    }

    /// <summary>
    /// The templates of the index settings.
    /// </summary>
    public static class TmpUtil
    {
        /// <summary>
        /// A new configuration of the companion tool (GLJCONFIG with its server address).
        /// </summary>
        public static XDocument XDocument()
        {
            return new XDocument(new XElement("GLJCONFIG", new XElement("GLJCONFIGSERVERIP")));
        }

        /// <summary>
        /// The step that puts the settings of an edit setting into an index item: none when the
        /// catalog has no such setting; else one that sets each setting's value on the item.
        /// </summary>
        public static object FlueCac(CatalogSetting setting, GcCatalog catalog, List<GcPropValueItem> props, object attributes)
        {
            if (setting == null)
                return null;
            return new Action<XmItem, List<GcPropValueItem>>((item, values) =>
            {
                foreach (GcPropValueItem value in values)
                    if (value.XmPropItem != null && value.XmPropItem.Sid != null)
                        item[value.XmPropItem.Sid] = value.Value;
            });
        }
    }

    /// <summary>
    /// The stored form of fee rows.
    /// </summary>
    public static class CxWncfIO
    {
        public static StoredRows GetMemory(IEnumerable<FlItem> rows, string separator, string dash, bool withHeader)
        {
            return new StoredRows(rows);
        }
    }

    /// <summary>
    /// Fee rows kept.
    /// </summary>
    public class StoredRows
    {
        private readonly List<FlItem> _rows;

        public StoredRows(IEnumerable<FlItem> rows)
        {
            _rows = rows == null ? new List<FlItem>() : rows.ToList();
        }

        /// <summary>
        /// The rows as a stored fee table.
        /// </summary>
        public T Jsonj<T>() where T : class
        {
            var table = new HtableValue.HtableItem();
            foreach (FlItem row in _rows)
                table.YhfyList.Add(row);
            return table as T;
        }
    }

    /// <summary>
    /// Reads stored fee rows.
    /// </summary>
    public static class Cx
    {
        public static object GetMem<T>(object rows, string separator, bool withHeader) where T : class
        {
            return new StoredRows(rows as IEnumerable<FlItem>).Jsonj<T>();
        }
    }

    /// <summary>
    /// The kinds of row of the centralized pricing's previews.
    /// </summary>
    public static class xmItemNameConfig
    {
        /// <summary>A labour, material or machine line taken (领材).</summary>
        public const string D_PRE_LCRCJ = "d_pre_lcrcj";

        /// <summary>A labour, material or machine line used (领用).</summary>
        public const string D_LY_RCJ = "d_ly_rcj";
    }

    /// <summary>
    /// Reads the tree of an item's checks: each node with its id, parent and the setting it
    /// stands for.
    /// </summary>
    public class IdentityFunction
    {
        /// <summary>
        /// The nodes of the text the step given builds (lines "id|pid|name"), under the root given.
        /// </summary>
        public IEnumerable<TreeNodeInfo> Call(int root, Func<IdentityFunction, string> build, string idName, string pidName, string rootId)
        {
            string text = build(this) ?? "";
            return text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                       .Select(line => line.Split('|'))
                       .Where(parts => parts.Length >= 3)
                       .Select(parts => new TreeNodeInfo { Id = parts[0], Pid = parts[1], Name = parts[2] })
                       .ToList();
        }

        /// <summary>
        /// The check lines of an item (none known here).
        /// </summary>
        public string XmRcjChkMsg(string itemText)
        {
            return "";
        }
    }

    /// <summary>
    /// A node of a tree read by IdentityFunction.
    /// </summary>
    public class TreeNodeInfo
    {
        public string Id { get; set; }

        public string Pid { get; set; }

        public string Name { get; set; }

        public string Banner { get; set; }

        public ExternalInfo ExternalProperty { get; set; }

        public class ExternalInfo
        {
            public string Id { get; set; }

            public string Title { get; set; }
        }
    }

    /// <summary>
    /// A setting of a catalog's page (its name and value).
    /// </summary>
    public class CatalogSetting
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
