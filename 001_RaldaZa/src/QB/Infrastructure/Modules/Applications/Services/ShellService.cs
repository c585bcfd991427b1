/*
 * Gives modules access to the shell window. The constructor resolves the lazy ShellViewModel,
 * keeps its View and forwards its Closing event through this service's own Closing event. The
 * start view, content view, project name, creation date and toolbar command sequence are stored
 * through the BindableBase indexer under their *Property keys, so bindings on this service follow
 * those values. The service also offers a save-file dialog, a settings object and three menu
 * commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Composition;
using QB.Fx;
using QB.Fx.Applications.Services;
using QB.Infrastructure.Interfaces.Applications;
using QB.Infrastructure.Modules.Applications.ViewModels;

namespace QB.Infrastructure.Modules.Applications.Services
{
    /// <summary>
    /// 應用程式介面服務類別，處理與應用程式 Shell 視窗、或應用程式主視窗之顯示與操作相關的邏輯。
    /// </summary>
    [Export(typeof(IShellService))]
    [Export]
    public partial class ShellService : BindableBase, IShellService
    {
        /// <summary>
        /// 透過 MEF 的方式來匯入類別 ShellService 的建構函式，
        /// 並且在類別宣告時便以 Export 標註將類別匯出為可匯入的類別
        /// </summary>
        /// <param name="shellViewModel"></param>
        [ImportingConstructor]
        public ShellService(Lazy<ShellViewModel> shellViewModel)
        {
            // Reading Value creates the ShellViewModel here, so building this service also builds
            // the view model.
            this.ShellView = shellViewModel.Value.View;
            // The handler forwards the same CancelEventArgs, so a subscriber that sets Cancel also
            // cancels the view model's closing.
            shellViewModel.Value.Closing += this.ShellViewModelClosing;
        }

        /// <summary>關閉視窗的事件</summary>
        public event System.ComponentModel.CancelEventHandler Closing;

        /// <summary>Shell 視窗的物件資訊</summary>
        public object ShellView { get; private set; }

        ///<summary>啟動檢視畫面的物件</summary>
        public object StartView 
        {
            get { return this[StartViewProperty] as object; }
            set { this[StartViewProperty] = value; }
        }

        ///<summary>內容檢視畫面的物件</summary>
        public object ContentView 
        {
            get { return this[ContentViewProperty] as object; }
            set { this[ContentViewProperty] = value; }
        }

        /// <summary>項目的名稱。</summary>
        public string ProjectName
        {
            get { return this[ProjectNameProperty] as string; }
            set { this[ProjectNameProperty] = value; }
        }

        /// <summary>
        /// 項目的建立日期。
        /// </summary>
        public DateTime Created
        {
            // The unboxing cast needs a DateTime stored under CreatedProperty.
            get { return (DateTime)this[CreatedProperty]; }
            set { this[CreatedProperty] = value; }
        }

        /// <summary>增加工具列的命令按鈕</summary>
        /// <param name="commands">按鈕資訊</param>
        public void AddToolBarCommands(IEnumerable<ToolBarCommand> commands)
        {
            // Commands are appended with Concat rather than copied, so existing [A, B] plus [C]
            // yields A, B, C, and the result still refers to the caller's sequence.
            var cmds = this[ToolBarCommandsProperty] as IEnumerable<ToolBarCommand>;
            IEnumerable<ToolBarCommand> ret;
            if (cmds != null)
            {
                ret = cmds.Concat(commands);
            }
            else
            {
                ret = commands;
            }
            // Storing a new sequence object replaces the old value under the key.
            this[ToolBarCommandsProperty] = ret;
        }

        /// <summary>清除所有自訂工具列的命令按鈕</summary>
        public void ClearToolBarCommands()
        {
            // After clearing, the next AddToolBarCommands stores only the commands it is given.
            this[ToolBarCommandsProperty] = null;
        }

        /// <summary>更新工具列的命令按鈕的 Checked 屬性</summary>
        public void UpdateToolBarCheckedCommands()
        {
            // The stored sequence is written back to itself so that the indexer setter runs again
            // for the same commands.
            this[ToolBarCommandsProperty] = this[ToolBarCommandsProperty];
        }

        /// <summary>關閉視窗</summary>
        public void Close()
        {
        }

        ///<summary>顯示檢視畫面</summary>
        public void Show()
        {
        }

        /// <summary>應用程式視窗關閉時，引發的事件</summary>
        /// <param name="e">事件參數</param>
        protected virtual void OnClosing(CancelEventArgs e)
        {
            // The handler is copied to a local first, so one removed between the check and the
            // call isn't invoked.
            var handler = this.Closing;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>當視窗要關閉時，引發的事件處理程序</summary>
        /// <param name="sender">事件來源</param>
        /// <param name="e">事件參數</param>
        private void ShellViewModelClosing(object sender, CancelEventArgs e)
        {
            // Forwards the view model's own event arguments unchanged.
            this.OnClosing(e);
        }
        public string ShowSaveFileDialog(string description, string defaultFileName, string extension)
        {
            // The WinForms dialog is disposed by the using block. The description "项目" with the
            // extension "xje" gives the filter "项目(*.xje)|*.xje", and Cancel returns string.Empty.
            using (var dialog = new System.Windows.Forms.SaveFileDialog())
            {
                dialog.FileName = defaultFileName;
                dialog.DefaultExt = extension;
                dialog.Filter = description + "(*." + extension + ")|*." + extension;
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.FileName : string.Empty;
            }
        }

        /// <summary>The program's settings (an AppSettings).</summary>
        public object AppSettings { get; set; } = new QB.Infrastructure.Modules.Applications.AppSettings();

        /// <summary>The main window (the shell's view).</summary>
        public object MainWindow
        {
            // Returns the same object as ShellView.
            get { return ShellView; }
        }

        /// <summary>招标设置, 招底控制价设置 and the tender document list of the shell's menu.</summary>
        public ToolBarCommand ShowZBSettingsCommand { get; } = new ToolBarCommand();
        /// <summary>
        /// Each command object is created once per service instance, and the getter-only properties
        /// never replace it.
        /// </summary>
        public ToolBarCommand ShowZDKZJSettingsCommand { get; } = new ToolBarCommand();
        public ToolBarCommand ShowZBDocumentListCommand { get; } = new ToolBarCommand();
    }
}
