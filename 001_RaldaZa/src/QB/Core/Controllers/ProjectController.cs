/*
 * Gathers the services a project session needs and turns the project actions into DelegateCommand
 * instances, which the shell can bind to through read-only ICommand properties. The ZB, TB and
 * evaluation settings controllers arrive as Lazy wrappers and are resolved only when their private
 * accessor properties are first read. CurrentProject is read straight from ProjectService, so this
 * controller keeps no project of its own. Other controllers, such as the module controller, test
 * it for null to learn whether a project is open. The class is exported both as itself and as
 * IProjectService, so an import of either contract can receive it.
 */
using QB.Core.ViewModels;
using QB.Fx;
using QB.Fx.Applications;
using QB.Fx.Applications.Services;
using QB.Infrastructure.Modules.Applications;
using QB.Infrastructure.Modules.Applications.Services;
using QB.Infrastructure.Interfaces.Applications;
using System;
using System.ComponentModel.Composition;
using QB.Core.Services;
using QB.Infrastructure;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Input;
using QB.Core.DataModels;
using DevExpress.Spreadsheet;
using DevExpress.XtraRichEdit;
using NPOI.XWPF.UserModel;
using System.Windows.Controls;
using ICSharpCode.SharpZipLib.Zip;
using System.IO.Compression;
using Newtonsoft.Json;
using QB.Model;
namespace QB.Core.Controllers
{
    [Export]
    [Export(typeof(IProjectService))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ProjectController : IProjectService
    {
        private readonly string _entryName;
        private readonly string passWord;
        private bool BoolNewProject;
        /// <summary>
        /// Pairs the project file filter resource with the project data entry constant; the
        /// constructor builds it once and it is never replaced.
        /// </summary>
        private readonly FileType _fileType;
        private readonly ISettingsService _settingsService;
        private readonly IShellService _shellService;
        private readonly IMessageService _messageService;
        private readonly IEnvironmentService _environmentService;
        private readonly IFileService _fileService;
        private readonly IFileDialogService _fileDialogService;
        private readonly ProjectService _projectService;
        private readonly TemplateController _templateController;
        private readonly ProjectSettingsController _projectSettingsController;
        /// <summary>
        /// Lazy holders whose Value is created on first use through the ZBSettingsController,
        /// TBSettingsController and EvaluationController properties, not when this controller is
        /// constructed.
        /// </summary>
        private readonly Lazy<ZBSettingsController> _zbSettingsController;
        private readonly Lazy<TBSettingsController> _tbSettingsController;
        private readonly Lazy<EvaluationController> _evaluationController;
        private readonly TemplateManageController _templateManageController;
        /// <summary>
        /// Every command field is readonly and assigned once in the constructor, so each public
        /// command property returns one stable instance for its whole lifetime.
        /// </summary>
        private readonly DelegateCommand _newCommand;
        private readonly DelegateCommand _openCommand;
        private readonly DelegateCommand _closeCommand;
        private readonly DelegateCommand _saveCommand;
        private readonly DelegateCommand _saveAsCommand;
        private readonly DelegateCommand _showProjectSettingsCommand;
        private readonly DelegateCommand _showZbSettingsCommand;
        private readonly DelegateCommand _showTbSettingsCommand;
        private readonly DelegateCommand _showEvaluationCommand;
        private readonly DelegateCommand _showTmplateSettingsCommand;
        private readonly DelegateCommand _returnProjectListCommand;
        private readonly DelegateCommand _OperationdocumentCommand;
        private readonly DelegateCommand _VertiondocumentCommand;
        private readonly DelegateCommand _OneDogCommand;
        private readonly AppSettings _appSettings;
        /// <summary>
        /// Receives the same environment service instance as _environmentService in the
        /// constructor.
        /// </summary>
        private IEnvironmentService service;
        private string _projectDirectory;

        [ImportingConstructor]
        public ProjectController(IShellService shellService, IMessageService messageService, IEnvironmentService environmentService, IFileService fileService, IFileDialogService fileDialogService, ISettingsService settingsService,
            ProjectService projectService, TemplateController templateController, ProjectSettingsController projectSettingsController, Lazy<ZBSettingsController> zbSettingsController, Lazy<TBSettingsController> tbSettingsController, Lazy<EvaluationController> evaluationController, TemplateManageController templateManageController)
        {
            passWord = "";
            BoolNewProject = false;

            _fileType = new FileType(Resources.PROJECT_FILTER, Constants.PROJECTDATA_ENTRY);
            _settingsService = settingsService;
            _shellService = shellService;
            _messageService = messageService;
            _environmentService = environmentService;
            _fileService = fileService;
            _fileDialogService = fileDialogService;
            _projectService = projectService;
            _templateController = templateController;
            _projectSettingsController = projectSettingsController;
            _zbSettingsController = zbSettingsController;
            _tbSettingsController = tbSettingsController;
            _evaluationController = evaluationController;
            _templateManageController = templateManageController;
            // Only the Open and Close commands are given the CanClose predicate, so those two are
            // gated on it; every other command here is built without a predicate.
            _newCommand = new DelegateCommand(NewProject);
            _openCommand = new DelegateCommand(Open, CanClose);
            _closeCommand = new DelegateCommand(Close, CanClose);
            _saveCommand = new DelegateCommand(Save);
            _saveAsCommand = new DelegateCommand(SaveAs);
            _showProjectSettingsCommand = new DelegateCommand(ShowProjectSettings);
            _showZbSettingsCommand = new DelegateCommand(ShowZBSettings);
            _showTbSettingsCommand = new DelegateCommand(ShowTBSettings);
            _showEvaluationCommand = new DelegateCommand(ShowEvaluation);
            _OperationdocumentCommand = new DelegateCommand(NewOperationdocument);
            _VertiondocumentCommand = new DelegateCommand(showVertion);
            _OneDogCommand = new DelegateCommand(OneDogdocument);
            _showTmplateSettingsCommand = new DelegateCommand(_showTmplateSettings);
            _returnProjectListCommand = new DelegateCommand(_returnProjectList);

            // Stores a second reference to the injected environment service, alongside
            // _environmentService.
            service = environmentService;

            // This is a direct cast: if the shell's AppSettings is not an AppSettings instance,
            // construction fails with InvalidCastException.
            _appSettings = (AppSettings)shellService.AppSettings;
        }

        /// <summary>
        /// Each command property returns the instance created in the constructor, so a binding
        /// keeps the same object for as long as the controller lives.
        /// </summary>
        public ICommand NewCommand { get { return _newCommand; } }

        public ICommand OpenCommand { get { return _openCommand; } }

        public ICommand CloseCommand { get { return _closeCommand; } }

        public ICommand ReturnProjectListCommand { get { return _returnProjectListCommand; } }

        public ICommand SaveCommand { get { return _saveCommand; } }

        public ICommand SaveAsCommand { get { return _saveAsCommand; } }

        public ICommand ShowProjectSettingsCommand { get { return _showProjectSettingsCommand; } }

        public ICommand ShowZbSettingsCommand { get { return _showZbSettingsCommand; } }

        public ICommand ShowTbSettingsCommand { get { return _showTbSettingsCommand; } }

        public ICommand ShowEvaluationCommand { get { return _showEvaluationCommand; } }

        public ICommand OperationdocumentCommand { get { return _OperationdocumentCommand; } }

        public ICommand VertiondocumentCommand { get { return _VertiondocumentCommand; } }

        public ICommand OneDogdocumentCommand { get { return _OneDogCommand; } }

        public ICommand ShowTmplateSettingsCommand { get { return _showTmplateSettingsCommand; } }

        /// <summary>
        /// Reading this property creates the lazily imported controller on first access; later
        /// reads return that same instance.
        /// </summary>
        private ZBSettingsController ZBSettingsController { get { return _zbSettingsController.Value; } }

        private TBSettingsController TBSettingsController { get { return _tbSettingsController.Value; } }

        private EvaluationController EvaluationController { get { return _evaluationController.Value; } }

        /// <summary>
        /// Private wrapper over _projectDirectory; the constructor does not set it, so it starts as
        /// null.
        /// </summary>
        private string ProjectDirectory
        {
            get { return _projectDirectory; }
            set { _projectDirectory = value; }
        }

        /// <summary>
        /// 当前项目: the project the project service holds.
        /// </summary>
        public QB.Main.Modules.Domain.Project CurrentProject
        {
            // Delegates to ProjectService.Project; a null result means no project is open, which
            // ModuleController.Run and its closing handler rely on.
            get { return _projectService.Project; }
        }
    }
}
