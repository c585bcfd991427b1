/*
 * Drives the ZB settings screen. The constructor builds the settings view model, enables dropping
 * on three tree lists and creates the toolbar commands. Initialize loads the current project's
 * DocumentRoot and initializes the ZY settings controller; Run then wires the toolbar, activates
 * the layout view and copies bill names and numbers into DocumentController's shared root, so
 * Initialize must come first. ShowZBDocumentList decodes stored document records by their leading
 * bytes and opens a picker whose callback makes the shared root's Files list match its ZB
 * documents. SaveCore packs a project file into a zip archive through CompressFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DevExpress.Spreadsheet;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using NPOI.SS.UserModel;
using QB.Core.DataModels;
using QB.Core.Services;
using Newtonsoft.Json.Linq;
using QB.Core.ViewModels;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Fx.Applications.Services;
using QB.Infrastructure.Modules.Applications;
using QB.Infrastructure.Interfaces.Applications;
using QB.Main.Modules.Domain;
using QB.Model;
using Document = QB.Model.Document;
using DevExpress.XtraRichEdit;
using QB.Infrastructure.Modules.Applications.Services;
using System.IO;
namespace QB.Core.Controllers
{
    [Export]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ZBSettingsController
    {
        private readonly IShellService _shellService;
        private readonly IMessageService _messageService;
        private readonly IFileDialogService _fileDialogService;
        private readonly DocumentController _documentController;
        private readonly IFileService _fileService;
        private readonly CalcController _calcController;
        private readonly ZYSettingsController _zYSettingsController;
        /// <summary>
        /// Holds the same object as _shellService, cast to ShellService to reach its main window
        /// and command toggles; the cast in the constructor throws InvalidCastException for any
        /// other implementation.
        /// </summary>
        private readonly ShellService _shell;
        private readonly ProjectService _projectService;
        private readonly ICommand _viewDetailsCommand;
        private readonly ICommand _setZYCLCommand;
        private readonly ICommand _setZYXMCommand;
        private readonly ICommand _deleteCommand;
        private IEnvironmentService service;
        private string _projectDirectory;
        [ImportingConstructor]
        internal ZBSettingsController(IShellService shellService, IMessageService messageService, IFileService fileService, IFileDialogService fileDialogService, DocumentController documentController, ProjectService projectService, CalcController calcController, ZYSettingsController zYSettingsController, ZBSettingsLayoutViewModel zbSettingsLayoutViewModel, ZBDocumentListViewModel zbDocumentListViewModel)
        {
            _shellService = shellService;
            _messageService = messageService;
            _fileService = fileService;
            _fileDialogService = fileDialogService;
            _calcController = calcController;
            _zYSettingsController = zYSettingsController;
            _documentController = documentController;
            _shell = (ShellService)shellService;
            _projectService = projectService;

            // The layout view model is attached at construction, so the tree list lines that
            // follow can reach its view straight away.
            ZBSettingsViewModel = new ZBSettingsViewModel(_shellService, _messageService)
            {
                ZBSettingsLayoutViewModel = zbSettingsLayoutViewModel
            };
            // Drag and drop is switched on for these three tree lists here; the ZY tree list is
            // enabled later, in Run.
            ZBSettingsViewModel.ZBSettingsLayoutViewModel.ZBSettingsLayoutView.FB01TreeListControl.AllowDrop = true;
            ZBSettingsViewModel.ZBSettingsLayoutViewModel.ZBSettingsLayoutView.FB03TreeListControl.AllowDrop = true;
            ZBSettingsViewModel.ZBSettingsLayoutViewModel.ZBSettingsLayoutView.FB04TreeListControl.AllowDrop = true;

            ZBSettingsViewModel.StepViewModel = new StepViewModel();

            ZBDocumentListViewModel = zbDocumentListViewModel;

            // View details and delete can run only when exactly one document settings entry is
            // selected; zero or several selections disable them.
            _viewDetailsCommand = new DelegateCommand(ViewDetails, obj => ZBSettingsViewModel.CurrentDocumentSettingsViewModels.Count() == 1);
            _setZYCLCommand = new DelegateCommand(SetZYCL);
            _setZYXMCommand = new DelegateCommand(SetZYXM);
            _deleteCommand = new DelegateCommand(Delete, obj => ZBSettingsViewModel.CurrentDocumentSettingsViewModels.Count() == 1);
        }

        private string ProjectDirectory
        {
            get { return _projectDirectory; }
            set { _projectDirectory = value; }
        }

        /// <summary>
        /// Set once in the constructor and never replaced, so bindings to it stay valid.
        /// </summary>
        internal ZBSettingsViewModel ZBSettingsViewModel { get; }

        internal ZBDocumentListViewModel ZBDocumentListViewModel { get; }
         DocumentRoot _root;
        public DocumentRoot Root
        {
            get { return _root; }
            // Setting Root also pushes the value into the settings view model; assign the
            // property, not _root, to keep the two in step.
            set { _root = value; ZBSettingsViewModel.DocumentRoot = value; }
        }

        /// <summary>
        /// 请求初始化 - 组件模式
        /// </summary>
        public void Initialize()
        {
            // Requires an open project, because a null CurrentProject throws here. Run depends on
            // the Root that this line sets.
            Root = _projectService.CurrentProject.DocumentRoot;

            _zYSettingsController.Initialize();

        }

        public void Run()
        {
            // A fresh project view model and toolbar are created on each call, and the toolbar
            // receives the command instances built in the constructor.
            var currentProjectViewModel = new CurrentProjectViewModel();
            ZBSettingsViewModel.ZBSettingsLayoutViewModel.CurrentProjectViewModel = currentProjectViewModel;
            ZBSettingsViewModel.ZBSettingsLayoutViewModel.ToolbarViewModel = new ZBSettingsToolbarViewModel();
            ZBSettingsViewModel.ZBSettingsLayoutViewModel.ToolbarViewModel.ViewDetailsCommand = _viewDetailsCommand;
            ZBSettingsViewModel.ZBSettingsLayoutViewModel.ToolbarViewModel.SetZYCLCommand = _setZYCLCommand;
            ZBSettingsViewModel.ZBSettingsLayoutViewModel.ToolbarViewModel.SetZYXMCommand = _setZYXMCommand;
            ZBSettingsViewModel.ZBSettingsLayoutViewModel.ToolbarViewModel.DeleteCommand = _deleteCommand;
            ZBSettingsViewModel.Owner = _shell.MainWindow;

            _zYSettingsController.ZYSettingsViewModel.Owner = _shell.MainWindow;
            _zYSettingsController.ZYSettingsLayoutViewModel.ZYSettingsLayoutView.FB05TXTreeListControl.AllowDrop = true;

            // Activates the layout view created with the view model, then disables the shell
            // command that shows this screen.
            _shellService.ActiveDocument(ZBSettingsViewModel.ZBSettingsLayoutViewModel.ZBSettingsLayoutView);
            _shell.ShowZBSettingsCommand.Enabled = false;
            // Each pass overwrites ZbTitle and ZbCode, so after the loop they hold the bill name
            // and number at the last index; with no ZB documents, they are left unchanged.
            for (int i = 0; i < Root.ZM.ZBDocuments.Count; i++)
            {
                DocumentController._documetRoot.ZM.ZbTitle =
                    DocumentController._documetRoot.ZM.ZBDocuments[i].DocumentSettings.BillsForBidding.BillsName;
                DocumentController._documetRoot.ZM.ZbCode =
                   DocumentController._documetRoot.ZM.ZBDocuments[i].DocumentSettings.BillsForBidding.Number;
            }

        }



        /// <summary>
        /// Writes one file as the only entry of a new zip archive at compressedFilePath, replacing
        /// any file already there. The entry name is aliasFileName or, when that is empty, the text
        /// after the last backslash, so C:\data\p.json becomes p.json.
        /// </summary>
        private void CompressFile(string fileName, string compressedFilePath, int compressionLevel, long docID, string aliasFileName = "")
        {
            // 'using'语法声明强制对象在超出范围时被销毁
            using (ZipOutputStream s = new ZipOutputStream(File.Create(compressedFilePath)))
            {
                // SharpZipLib levels range from 0 to 9; SaveCore passes 9, the strongest
                // compression.
                s.SetLevel(compressionLevel);    // 压缩质量和压缩速度的平衡点
                string currentFile = fileName;

                // 选择文件
                FileInfo fi = new FileInfo(currentFile);

                // 创建不包括文件路径的新zip文件
                if (aliasFileName == "")
                    aliasFileName = currentFile.Substring(currentFile.LastIndexOf("\\") + 1);

                ZipEntry entry = new ZipEntry(aliasFileName);

                // 设置Zip文件的最后修改时间为文件的最后修改时间
                entry.DateTime = fi.LastWriteTime;
                // The entry header, which carries the source file's last write time, must be put
                // before any data is written to the stream.
                s.PutNextEntry(entry);

                // Copies in 2048-byte chunks until Read returns 0. A 5000-byte file is read as
                // 2048, 2048 and 904 bytes, and the final zero-length write adds nothing.
                byte[] buffer = new byte[2048];
                using (FileStream fs = File.OpenRead(currentFile))
                {
                    int sourceBytes;
                    do
                    {
                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                        s.Write(buffer, 0, sourceBytes);
                    } while (sourceBytes > 0);
                }
            }

        }

        /// <summary>
        /// Archives fileName beside itself with the extension replaced by .QDZJ, so
        /// D:\work\bid.json yields D:\work\bid.QDZJ. A name with no dot makes LastIndexOf return
        /// -1, and Substring then throws ArgumentOutOfRangeException.
        /// </summary>
        private void SaveCore(Project project, string fileName)
        {
            // The project is marked unmodified before the archive is written, and the success
            // message appears only if CompressFile returns without throwing.
            project.DocumentRoot.DocumentInfo.IsModified = false;
            CompressFile(
            fileName, fileName.Substring(0, fileName.LastIndexOf(".")) + ".QDZJ", 9, Convert.ToInt64(this.Root.DocumentInfo.ID));
            _messageService.Show("保存成功", MessageType.Info);
        }

        /// <summary>
        /// ZDCreated is true while at least one ZB document has BillsType ZHZD. It is recomputed on
        /// Add (when NewItems is present) and on Remove only, so Replace, Move and Reset leave it
        /// as it was.
        /// </summary>
        private void ZBDocuments_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                    {
                        ZBSettingsViewModel.ZDCreated = Root.ZM.ZBDocuments.Count(d => d.DocumentSettings.BillsType == BillsType.ZHZD) > 0;
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    ZBSettingsViewModel.ZDCreated = Root.ZM.ZBDocuments.Count(d => d.DocumentSettings.BillsType == BillsType.ZHZD) > 0;
                    break;
            }

           
        }

        private void ViewDetails(object param)
        {

        }

        private void SetZYCL(object param)
        {

            _zYSettingsController.Show("主要材料指标设置".Replace("priceindex", Localization.Resources.PriceIndex));


        }

        private void SetZYXM(object param)
        {

            _zYSettingsController.Show("主要项目指标设置");
        }

        /// <summary>
        /// Asks for confirmation first, and answering No leaves everything in place. Removal goes
        /// through the document's own Owner collection; a null document is skipped with no message.
        /// </summary>
        private void Delete(object param)
        {
            if (_messageService.ShowYesNo("此操作不可恢复，确定要删除该标段文档吗？", MessageType.Shift) == System.Windows.Forms.DialogResult.No)
                return;

            var document = ZBSettingsViewModel.CurrentDocumentSettingsViewModel.Document;

            if (document != null)
            {

                document.Owner.Remove(document);
                _messageService.Show("删除文档成功", MessageType.Info);
            }
        }

        /// <summary>
        /// Builds QbDocument entries from stored document records and opens a GetZbdoc view. The
        /// callback stored on that view aligns DocumentController's shared root with a catalog list
        /// and then opens the ZB document list.
        /// </summary>
        private void ShowZBDocumentList()
        {
            string filename;
            if (GetPath(out filename))
            {
                var itemss = _documentController.DocumentDataRepository.PagedQuery(null, new DocumentDataFilter(), 1, 100);
                var list = new List<QbDocument>();
                foreach (var w in itemss)
                {
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                    {

                        // Records without cached bytes are decompressed from DataStream first; if
                        // decompression or reading fails, only that record is skipped and the loop
                        // goes on.
                        if (w.Document == null)
                        {
                            try
                            {
                                ZipCommonOpt.Decompress(w.DataStream, stream, "");
                                w.Document = new DocBinaryWriter(stream.ToArray()).ReadBytes((int)stream.Length); ;
                            }
                            catch (Exception ex)
                            {
                                continue;
                            }
                        }
                        if (w.Document != null)
                        {
                            byte[] b = w.Document;
                            // The first two bytes pick the reader: 3,3 is read as DocPlain and 4,4
                            // as DocPlainTemplate. A record matching either header never reaches
                            // the later branch, even when its read failed.
                            if (b.Length >= 2 && b[1] == 3 && b[0] == 3)
                            {
                                try
                                {
                                    using (var f = new Formulas.BinaryFormat(b))
                                    {
                                        DocPlain doc1 = f.Read<DocPlain>();
                                        list.Add(new QbDocument
                                        {
                                            Doc = doc1.Root,
                                            CreateDate =
                                                w.UpdateDateTime.ToString(),
                                        });
                                        
                                    }

                                }
                                catch (Exception ex)
                                {
                                    continue;
                                }

                                continue;
                            }
                            // Same pattern as the 3,3 branch, but with the template reader;
                            // failures and successes both move on to the next record.
                            if (b.Length >= 2 && b[1] == 4 && b[0] == 4)
                            {
                                try
                                {
                                    using (var f = new Formulas.BinaryFormat(b))
                                    {
                                        Formulas.DocPlainTemplate doc1 = f.Read<Formulas.DocPlainTemplate>();
                                        list.Add(new QbDocument
                                        {
                                            Doc = doc1.Root,
                                            CreateDate =
                                                w.UpdateDateTime.ToString(),
                                        });
                                       
                                    }

                                }
                                catch (Exception ex)
                                {
                                    continue;
                                }
                                continue;

                            }

                            // Bytes with neither header are still read as a template when the
                            // record carries FormRecordInfo; records with neither are left out of
                            // the list.
                            if (w.FormRecordInfo != null)
                            {
                                try
                                {
                                    string _filename = w.FormRecordInfo.Name.Replace(".bld", ""); ;
                                    using (var f = new Formulas.BinaryFormat(b))
                                    {
                                        Formulas.DocPlainTemplate doc1 = f.Read<Formulas.DocPlainTemplate>();
                                        list.Add(new QbDocument
                                        {
                                            Doc = doc1.Root,
                                            CreateDate =
                                               w.UpdateDateTime.ToString(),
                                        });
                                        stream.Close();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    continue;
                                }
                            }


                        }
                    }

                }

                if (list.Count() >= 0)
                {
                    // GetZbdoc receives the decoded list, the shared root and the settings view
                    // model, and the action below is stored on its _action field before it is
                    // opened.
                    QB.Customize.GetZbdoc getzbdoc = new QB.Customize.GetZbdoc(list, DocumentController._documetRoot, ZBSettingsViewModel);

                    Action<List<QB.Model.Catalog>> action = (catalogs) =>
                    {
                        // Keeps Files the same length as ZM.ZBDocuments. When documents outnumber
                        // files, a standard document is appended for each catalog passed in; when
                        // files outnumber documents, trailing files are removed.
                        if (DocumentController._documetRoot.ZM.ZBDocuments.Count() >
                            DocumentController._documetRoot.Files.Count())
                        {
                            foreach (var item in catalogs)
                            {
                                var document = DocumentController.GetStandardDocument(item);

                                DocumentController._documetRoot.Files.Add(document);
                            }
                        }
                        else if (DocumentController._documetRoot.ZM.ZBDocuments.Count() <
                                 DocumentController._documetRoot.Files.Count())
                        {
                            // Removes files from the end: with 5 files and 3 documents, counts is
                            // 2, so Files[3] is removed at i = 2 and Files[3] again at i = 1,
                            // leaving the first three.
                            var counts = DocumentController._documetRoot.Files.Count() -
                                         DocumentController._documetRoot.ZM.ZBDocuments.Count();
                            for (int i = counts; i > 0; i--)
                            {
                                var document = DocumentController._documetRoot.Files[
                                    DocumentController._documetRoot.Files.Count() - i];

                                DocumentController._documetRoot.Files.Remove(document);
                            }
                        }


                        // The title and code come from the first catalog, so the action expects a
                        // non-empty list; an empty one throws on catalogs[0].
                        DocumentController._documetRoot.ZM.ZbCode = catalogs[0].BH;

                        DocumentController._documetRoot.ZM.ZbTitle = catalogs[0].MC;


                        ZBDocumentListViewModel.CatalogListModel = new TreeModel { ItemsSource = QB.Customize.GetZbdoc.catlog, ModelMode = true };
                        // The list command re-enters this method and is disabled while the project
                        // root's Upper equals QDSZ_UpSet.
                        ZBDocumentListViewModel.ShowZBDocumentListCommand = new DelegateCommand(ShowZBDocumentList, obj => _projectService.CurrentProject.DocumentRoot.Upper != "QDSZ_UpSet");
                        _shellService.OpenDocument(ZBDocumentListViewModel);
                        // After the list is opened, the shell's ZDKZJ settings and ZB document
                        // list commands are enabled.
                        _shell.ShowZDKZJSettingsCommand.Enabled = true;
                        _shell.ShowZBDocumentListCommand.Enabled = true;
                      
                    };
                    getzbdoc._action = action;
                    _shellService.OpenDocument(getzbdoc);
                }
            }
        }

        void ShowZDKZJSettings()
        {

            // Clears the current selection, then reactivates the same layout view that Run first
            // showed.
            ZBSettingsViewModel.CurrentDocumentSettingsViewModels = null;


            _shellService.ActiveDocument(ZBSettingsViewModel.ZBSettingsLayoutViewModel.ZBSettingsLayoutView);
        }


        /// <summary>
        /// A null document or empty DocumentData leaves IsSelected untouched. For a ZHZD document,
        /// the stored JSON is deserialized and the later check wins: all ZDMX rows selected gives
        /// true, any unselected row ends as false, and with no rows the value stays as it was.
        /// </summary>
        private void GetIsSelectedItem(Document document)
        {
            DocumentRoot objDoc;
            if (document == null)
            {
                objDoc = null;
            }
            else
            {
                if (string.IsNullOrEmpty(document.DocumentData)) return;
                objDoc = JsonConvert.DeserializeObject<DocumentRoot>(document.DocumentData);
                objDoc.OldDocumentId = document.FileId;
                if (document.DocumentSettings.BillsType == BillsType.ZHZD)
                {
                    if (objDoc.ZM.ZD.ZDMX.Count(c => c.IsSelected == true) > 0)
                    {
                        document.IsSelected = true;
                    }
                    if (objDoc.ZM.ZD.ZDMX.Count(c => c.IsSelected == false) > 0)
                    {
                        document.IsSelected = false;
                    }
                }
            }

        }

        /// <summary>
        /// Shows the localized same-file message and returns false when the two names are equal;
        /// otherwise it returns true with path set to fileName. On the false branch, path is left
        /// as an empty string.
        /// </summary>
        private bool GetPath(out string path)
        {
            path = string.Empty;

            string fileName = string.Empty;
            string zbfileName = string.Empty;


            if (fileName == zbfileName)
            {
                _messageService.Show(
                    string.Format(Resources.TENDERER_TENDERING_FILE_CANNOT_BE_THE_SAME_AS_PARAMETER1,
                        Localization.Resources.Controller));
                return false;
            }

            path = fileName;
            return true;
        }
    }
}
