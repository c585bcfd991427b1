/*
 * Gives the start view the file service and the project service, looking each up through
 * QB.App.Lite.Notifier on every read instead of keeping a reference.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using QB.Core.Services;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Infrastructure.Interfaces.Applications;

namespace QB.Core.ViewModels
{
    [Serializable(), Export,ComVisible(false)]
    public class StartViewModel : ViewModel<IStartView>
    {
        public IFileService FileService
        {
            // Resolved anew on each get, so callers see whatever instance the notifier returns at
            // that moment.
            get { return QB.App.Lite.Notifier.Resolve<IFileService>(); }
        }

        public IProjectService ProjectService
        {
            get { return QB.App.Lite.Notifier.Resolve<IProjectService>(); }
        }

    }
}
