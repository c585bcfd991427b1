using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace QB.Infrastructure.Interfaces.Applications
{
    /// <summary>
    /// Shell Window service interface
    /// </summary>
    public interface IShellService : INotifyPropertyChanged
    {

        // Define properties

        /// <summary>
        /// Main Window
        /// </summary>
        object ShellView { get; }

        /// <summary>
        /// Start view
        /// </summary>
        object StartView { get; set; }

        /// <summary>
        /// Content view
        /// </summary>
        object ContentView { get; set; }

        /// <summary>
        /// Gets Project name
        /// </summary>
        string ProjectName { get; set; }

        /// <summary>
        /// The program's settings (window place, recent files, project number)
        /// </summary>
        object AppSettings { get; }

        // Define method

        /// <summary>
        /// The closing event
        /// </summary>
        event CancelEventHandler Closing;

        /// <summary>
        /// Add items to ToolBar
        /// </summary>
        void AddToolBarCommands(IEnumerable<ToolBarCommand> commands);

        /// <summary>
        /// Clear all items from ToolBar
        /// </summary>
        void ClearToolBarCommands();

        /// <summary>
        /// Update Toolbar checked commands
        /// </summary>
        void UpdateToolBarCheckedCommands();

        /// <summary>
        /// Show window
        /// </summary>
        void Show();

        /// <summary>
        /// Close window
        /// </summary>
        void Close();

        /// <summary>
        /// 程序初始化完成时间
        /// </summary>
        DateTime Created { get; set; }
        /// <summary>
        /// Asks where to save a file of the type described (extension without the dot), offering
        /// the default name; an empty string when the user cancels.
        /// </summary>
        string ShowSaveFileDialog(string description, string defaultFileName, string extension);
    }
}
