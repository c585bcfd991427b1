using System;
using System.ComponentModel.Composition;
using QB.Fx.Applications;
using QB.Fx.Applications.Services;
using QB.Infrastructure.Interfaces.Applications;
using QB.Infrastructure.Modules.Applications.ViewModels;

namespace QB.Infrastructure.Modules.Applications.Controllers
{
    /// <summary>
    /// 系統模組起始控制器
    /// </summary>
    [Export(typeof(IModuleController))]
    class ModuleController : IModuleController
    {
        #region 宣告與初始

        /// <summary>
        /// 透過 MEF 的方式來匯入類別 IModuleController 的建構函式
        /// </summary>
        /// <param name="shellViewModel"></param>
        [ImportingConstructor]
        public ModuleController(ShellViewModel shellViewModel)
        {
            // Only checks that MEF supplied the shell view model. Importing it makes composition
            // create the view model together with this controller, but the reference is not kept.
            if (shellViewModel == null)
                throw new ArgumentNullException("shellViewModel");
        }

        /// <summary>
        /// Called when the module is initialized.
        /// </summary>
        public void Initialize()
        {
            //Do nothing.
        }

        #endregion. End 宣告與初始

        /// <summary>
        /// Called when the module is ran.
        /// </summary>
        public void Run()
        {
        }

        /// <summary>
        /// Called when the application is ending and the module needs
        /// to be shut down and cleaned up.
        /// </summary>
        public void Shutdown()
        {
            
        }
    }
}
