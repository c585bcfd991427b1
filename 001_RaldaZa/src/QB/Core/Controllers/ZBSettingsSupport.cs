using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Fx.Applications.Services;
using QB.Infrastructure.Interfaces.Applications;
using QB.Model;

namespace QB.Model
{
    /// <summary>Kind of a tender document's bills: 招标清单 (ZBQD) or 综合招底 (ZHZD).</summary>
    public enum BillsType
    {
        ZBQD,
        ZHZD
    }

    /// <summary>The bills a tender section is let with: its name and number.</summary>
    [Serializable]
    public class BillsForBidding
    {
        public string BillsName { get; set; }
        public string Number { get; set; }
    }

    /// <summary>A tender document's settings: the kind of its bills and the bills it is let with.</summary>
    [Serializable]
    public class DocumentSettings
    {
        public BillsType BillsType { get; set; }
        public BillsForBidding BillsForBidding { get; set; } = new BillsForBidding();
    }

    /// <summary>A row of a 招底 (ZD) detail, ticked or not.</summary>
    [Serializable]
    public class ZDMXItem
    {
        public bool IsSelected { get; set; }
    }

    /// <summary>招底: its detail rows.</summary>
    [Serializable]
    public class ZDInfo
    {
        public List<ZDMXItem> ZDMX { get; set; } = new List<ZDMXItem>();
    }

    /// <summary>
    /// 招标 (ZM) part of a project root: the title and code of the tender, its documents (the root's
    /// ZBDocuments) and its 招底.
    /// </summary>
    [Serializable]
    public class DocumentZM
    {
        private readonly DocumentRoot _root;

        public DocumentZM(DocumentRoot root)
        {
            _root = root;
        }

        public string ZbTitle { get; set; }
        public string ZbCode { get; set; }

        public ObservableCollection<Document> ZBDocuments
        {
            get { return _root.ZBDocuments; }
        }

        public ZDInfo ZD { get; set; } = new ZDInfo();
    }
}

namespace QB.Core.Controllers
{
    /// <summary>Kinds of the messages the tender settings show.</summary>
    public enum MessageType
    {
        Info,
        Warning,
        Error,
        Shift
    }

    /// <summary>The message forms the tender settings call, over the message service's own.</summary>
    public static class MessageServiceShowExtensions
    {
        public static void Show(this IMessageService service, string message)
        {
            service.ShowMessage(null, message);
        }

        public static void Show(this IMessageService service, string message, MessageType type)
        {
            if (type == MessageType.Error)
                service.ShowError(null, message);
            else if (type == MessageType.Warning)
                service.ShowWarning(null, message);
            else
                service.ShowInformation(null, message);
        }

        /// <summary>Yes or No (a Shift question too is asked as yes/no).</summary>
        public static System.Windows.Forms.DialogResult ShowYesNo(this IMessageService service, string message, MessageType type)
        {
            return service.ShowYesNoQuestion(null, message) ? System.Windows.Forms.DialogResult.Yes : System.Windows.Forms.DialogResult.No;
        }
    }

    /// <summary>Opening and bringing forward the shell's documents (its content view).</summary>
    public static class ShellServiceDocumentExtensions
    {
        /// <summary>The view becomes the shell's content.</summary>
        public static void ActiveDocument(this IShellService shell, object view)
        {
            shell.ContentView = view;
        }

        /// <summary>The view model's view (the view model itself when it has none) becomes the shell's content.</summary>
        public static void OpenDocument(this IShellService shell, object viewModel)
        {
            object view = viewModel == null ? null : viewModel.GetType().GetProperty("View")?.GetValue(viewModel);
            shell.ContentView = view ?? viewModel;
        }
    }

    /// <summary>The texts the tender settings show.</summary>
    public static class Resources
    {
        public const string TENDERER_TENDERING_FILE_CANNOT_BE_THE_SAME_AS_PARAMETER1 = "投标文件不能与{0}文件相同！";

        /// <summary>The project files' description in the open and save dialogs.</summary>
        public const string PROJECT_FILTER = "清标项目文件";
    }

    /// <summary>A stored document record: its zipped data, the data once read, its form and when it changed.</summary>
    public class DocumentDataRecord
    {
        public Stream DataStream { get; set; }
        public byte[] Document { get; set; }
        public DateTime UpdateDateTime { get; set; }
        public FormRecordInfo FormRecordInfo { get; set; }
    }

    /// <summary>The form (file) a record was made from.</summary>
    public class FormRecordInfo
    {
        public string Name { get; set; }
    }

    /// <summary>Which stored records to list (none set: all).</summary>
    public class DocumentDataFilter
    {
        public string Name { get; set; }
    }

    /// <summary>The document records the program keeps (in memory until a store is given).</summary>
    public class DocumentDataRepository
    {
        public List<DocumentDataRecord> Records { get; } = new List<DocumentDataRecord>();

        /// <summary>The records of one page (1-based) of pageSize, newest first; filter.Name narrows to that form.</summary>
        public IEnumerable<DocumentDataRecord> PagedQuery(object owner, DocumentDataFilter filter, int page, int pageSize)
        {
            IEnumerable<DocumentDataRecord> records = Records;
            if (filter != null && !string.IsNullOrEmpty(filter.Name))
                records = records.Where(r => r.FormRecordInfo != null && r.FormRecordInfo.Name == filter.Name);
            return records.OrderByDescending(r => r.UpdateDateTime).Skip(Math.Max(0, page - 1) * pageSize).Take(pageSize).ToList();
        }
    }

    /// <summary>A tender document listed for choosing: its root and when it was stored.</summary>
    public class QbDocument
    {
        public DocumentRoot Doc { get; set; }
        public string CreateDate { get; set; }
    }

    /// <summary>A stored document (format 3,3): its root.</summary>
    [Serializable]
    public class DocPlain
    {
        public DocumentRoot Root { get; set; }
    }

    /// <summary>Unzips stored document data.</summary>
    public static class ZipCommonOpt
    {
        /// <summary>The first entry of the zip in source is written to target (password: none when empty).</summary>
        public static void Decompress(Stream source, Stream target, string password)
        {
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(source))
            {
                if (!string.IsNullOrEmpty(password))
                    zip.Password = password;
                if (zip.GetNextEntry() == null)
                    throw new InvalidDataException("空的压缩数据");
                zip.CopyTo(target);
            }
        }
    }

    /// <summary>Reads the bytes of stored document data.</summary>
    public class DocBinaryWriter
    {
        private readonly byte[] _data;

        public DocBinaryWriter(byte[] data)
        {
            _data = data;
        }

        /// <summary>The first count bytes.</summary>
        public byte[] ReadBytes(int count)
        {
            return _data.Take(count).ToArray();
        }
    }

    /// <summary>The texts of the program that the tender settings name.</summary>
    public static class Localization
    {
        public static class Resources
        {
            public const string PriceIndex = "价格指数";
            public const string Controller = "招标";
        }
    }
}

namespace QB.Customize
{
    /// <summary>
    /// 选择招标文档: the stored tender documents offered; choosing catalogs (Choose) hands them to
    /// the controller's _action. catlog is the catalogs of the documents offered last.
    /// </summary>
    public class GetZbdoc
    {
        public static List<Catalog> catlog = new List<Catalog>();

        public Action<List<Catalog>> _action;

        public GetZbdoc(List<QB.Core.Controllers.QbDocument> documents, DocumentRoot root, QB.Core.ViewModels.ZBSettingsViewModel settings)
        {
            Documents = documents;
            Root = root;
            Settings = settings;
            catlog = documents.Where(d => d.Doc != null && d.Doc.Catalog != null).Select(d => d.Doc.Catalog).ToList();
        }

        public List<QB.Core.Controllers.QbDocument> Documents { get; }
        public DocumentRoot Root { get; }
        public QB.Core.ViewModels.ZBSettingsViewModel Settings { get; }

        /// <summary>The catalogs chosen go to the controller.</summary>
        public void Choose(List<Catalog> catalogs)
        {
            _action?.Invoke(catalogs);
        }
    }
}

namespace QB.Core.Controllers.Formulas
{
    /// <summary>
    /// The binary document format: two header bytes (its kind: 3,3 a document, 4,4 a template),
    /// then the document as JSON (UTF-8).
    /// </summary>
    public sealed class BinaryFormat : IDisposable
    {
        private readonly byte[] _data;

        public BinaryFormat(byte[] data)
        {
            _data = data;
        }

        public T Read<T>()
        {
            if (_data == null || _data.Length < 2)
                throw new InvalidDataException("文档数据不完整");
            string json = System.Text.Encoding.UTF8.GetString(_data, 2, _data.Length - 2);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>The bytes of a document of the given kind (3 document, 4 template).</summary>
        public static byte[] Write(object document, byte kind)
        {
            byte[] json = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(document));
            return new[] { kind, kind }.Concat(json).ToArray();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A stored document template (format 4,4): its root.</summary>
    [Serializable]
    public class DocPlainTemplate
    {
        public DocumentRoot Root { get; set; }
    }
}

namespace QB.Core.ViewModels
{
    /// <summary>The tree a list of tender catalogs shows.</summary>
    public class TreeModel
    {
        public object ItemsSource { get; set; }
        public bool ModelMode { get; set; }
    }

    /// <summary>The main-item settings layout (its FB05TX tree list).</summary>
    public class ZYSettingsLayoutViewModel
    {
        private ZBSettingsLayoutView _view;

        public ZBSettingsLayoutView ZYSettingsLayoutView
        {
            get { return _view ?? (_view = new ZBSettingsLayoutView()); }
        }
    }

    /// <summary>The steps of the tender settings (which one is shown).</summary>
    public class StepViewModel
    {
        public int CurrentStep { get; set; }
    }

    /// <summary>The project the tender settings show.</summary>
    public class CurrentProjectViewModel
    {
        public string ProjectName { get; set; }
    }

    /// <summary>The tender settings' toolbar: view details, 主要材料, 主要项目, delete.</summary>
    public class ZBSettingsToolbarViewModel
    {
        public ICommand ViewDetailsCommand { get; set; }
        public ICommand SetZYCLCommand { get; set; }
        public ICommand SetZYXMCommand { get; set; }
        public ICommand DeleteCommand { get; set; }
    }

    /// <summary>A tender document's settings row.</summary>
    public class DocumentSettingsViewModel
    {
        public Document Document { get; set; }
    }

    /// <summary>
    /// 招标设置: the layout, the steps, the project root, the document rows chosen (the first is the
    /// current one) and whether a 综合招底 document exists.
    /// </summary>
    public class ZBSettingsViewModel
    {
        private readonly IShellService _shellService;
        private readonly IMessageService _messageService;

        public ZBSettingsViewModel(IShellService shellService, IMessageService messageService)
        {
            _shellService = shellService;
            _messageService = messageService;
        }

        public ZBSettingsLayoutViewModel ZBSettingsLayoutViewModel { get; set; }
        public StepViewModel StepViewModel { get; set; }
        public DocumentRoot DocumentRoot { get; set; }
        public bool ZDCreated { get; set; }
        public object Owner { get; set; }

        private IEnumerable<DocumentSettingsViewModel> _current = new DocumentSettingsViewModel[0];

        /// <summary>The rows chosen; none when set to null.</summary>
        public IEnumerable<DocumentSettingsViewModel> CurrentDocumentSettingsViewModels
        {
            get { return _current; }
            set { _current = value ?? new DocumentSettingsViewModel[0]; }
        }

        public DocumentSettingsViewModel CurrentDocumentSettingsViewModel
        {
            get { return _current.FirstOrDefault(); }
        }
    }
}

namespace QB.Core.Views
{
    /// <summary>
    /// The tender settings layout: the tree lists of its sections (FB01, FB03, FB04) and of the
    /// main-item settings (FB05TX).
    /// </summary>
    public class ZBSettingsLayoutView : System.Windows.Forms.UserControl, IZBSettingsLayoutView
    {
        public ZBSettingsLayoutView()
        {
            foreach (var tree in new[] { FB01TreeListControl, FB03TreeListControl, FB04TreeListControl, FB05TXTreeListControl })
            {
                tree.Dock = System.Windows.Forms.DockStyle.Top;
                Controls.Add(tree);
            }
        }

        public System.Windows.Forms.TreeView FB01TreeListControl { get; } = new System.Windows.Forms.TreeView();
        public System.Windows.Forms.TreeView FB03TreeListControl { get; } = new System.Windows.Forms.TreeView();
        public System.Windows.Forms.TreeView FB04TreeListControl { get; } = new System.Windows.Forms.TreeView();
        public System.Windows.Forms.TreeView FB05TXTreeListControl { get; } = new System.Windows.Forms.TreeView();

        public new object DataContext { get; set; }
    }
}
