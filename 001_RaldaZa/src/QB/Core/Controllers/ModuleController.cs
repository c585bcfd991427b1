/*
 * Starts and stops the application module. Initialize prepares the template controller, then the
 * project controller, and then hooks the shell's Closing event. Run keeps calling NewDefault until
 * the project controller reports a current project, and Shutdown and ExitApp end the session. Run
 * and the closing handler both read the project controller's CurrentProject, which decides whether
 * a default project is created and whether a close must first be approved.
 */
using QB.Fx;
using QB.Fx.Applications;
using QB.Infrastructure;
using QB.Infrastructure.Modules.Applications;
using QB.Infrastructure.Modules.Applications.Services;
using QB.Infrastructure.Interfaces.Applications;
using System.ComponentModel.Composition;
using System.Windows;
using QB.Core.ViewModels;
using QB.Core.Services;


namespace QB.Core.Controllers
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Export(typeof(IModuleController))]
    public class ModuleController : IModuleController
    {
        readonly IShellService _shellService;
        readonly IEnvironmentService _environmentService;
        readonly TemplateController _templateController;
        readonly ProjectController _projectController;
        public delegate void DelegateExitApp();

        public event DelegateExitApp _exitApp;

        [ImportingConstructor]
        internal ModuleController(IShellService shellService, IEnvironmentService environmentService, TemplateController templateController, StartViewModel startViewModel, ProjectController projectController)
        {
            _shellService = shellService;
            _environmentService = environmentService;

            _templateController = templateController;

            _projectController = projectController;
        }

        private void _shellService_Closing(
     object sender,
     System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled only when a project is open and CloseProject returns false;
            // with no project open, the window closes without asking.
            if (_projectController.CurrentProject != null &&
                !_projectController.CloseProject())
            {
                e.Cancel = true;
                return;
            }
        }

        public void Initialize()
        {


            // Template setup runs before project setup, and the Closing hook is attached last,
            // after both controllers are initialized.
            _templateController.Initialize();

            _projectController.Initialize();



            _shellService.Closing +=
                  new System.ComponentModel.CancelEventHandler(_shellService_Closing);

        }

        public void Run()
        {
            // Run returns only once CurrentProject is non-null.
            while (_projectController.CurrentProject == null)
            {
                _projectController.NewDefault();
            }
        }



        public void Shutdown()
        {
            _projectController.Shutdown();
        }


        public void ExitApp()
        {
            // Ends through the WPF Application object rather than through the shell service.
            Application.Current.Shutdown();


        }
    }
}
