/*
 * Backs the main shell window with its title, version, project data and start and content views.
 * Toolbar calls are forwarded to the attached IShellView, which is null until a view is attached.
 * Close raises the Closing event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Reflection;
using QB.Fx.Applications;
using QB.Infrastructure.Modules.Applications.Views;
using QB.Infrastructure.Interfaces.Applications;

namespace QB.Infrastructure.Modules.Applications.ViewModels
{
    [Export]
    public class ShellViewModel : ViewModel<IShellView>
    {
        #region Public Properties

        public object StartView { get; set; }
        public object ContentView { get; set; }
        /// <summary>
        /// Read from the assembly title attribute each time it is requested.
        /// </summary>
        public string Title { get { return Fx.About.GetAssemblyAttributes<AssemblyTitleAttribute>().Title; } }

        public string ProjectName { get; set; }

        public DateTime Created { get; set; }

        /// <summary>
        /// The version of the entry assembly, formatted as text.
        /// </summary>
        public string VersionNumber { get { return Assembly.GetEntryAssembly().GetName().Version.ToString(); } }

        #endregion

        #region Events

        /// <summary>
        /// Raised by Close through OnClosing; it receives a new CancelEventArgs on each call.
        /// </summary>
        public event CancelEventHandler Closing;
        #endregion

        #region Public Methods

        /// <summary>
        /// Display the Solution View
        /// </summary>
        public void Show()
        {
        }

        /// <summary>
        /// Terminate this ViewModel
        /// </summary>
        public void Close()
        {
            OnClosing(new CancelEventArgs());
        }

        public void AddToolBarCommands(IEnumerable<ToolBarCommand> commands)
        {
            // Forwards to the attached view; calling this before a view is attached throws
            // NullReferenceException.
            View.AddToolBarCommands(commands);
        }

        public void ClearToolBarCommands()
        {
            View.ClearToolBarCommands();
        }

        public void UpdateToolBarCheckedCommands()
        {
            View.UpdateToolBarCheckedCommands();
        }

        #endregion

        #region Protected Methods

        protected virtual void OnClosing(CancelEventArgs e)
        {
            // Subclasses can override this; the base raises Closing with this view model as the
            // sender.
            ViewClosing(this, e);
        }

        #endregion

        #region Event Handlers

        private void ViewClosing(object sender, CancelEventArgs e)
        {
            // Closing is raised only when it has subscribers.
            if (Closing != null)
                Closing(sender, e);
        }

        private void ViewClosed(object sender, EventArgs e)
        {

        }

        #endregion


    }
}
