/*
 * Holds the values of a dialog that edits a project's template choice, name, deadline, location
 * and title. The properties are plain auto-properties, except ProjectTemplates, which reads
 * through Project. Showdialog sets the view's owner and shows it modally, returning the view's
 * result, and Close closes the view.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using QB.Fx.Applications;
using QB.Core.Views;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using QB.Main.Modules.Domain;
using QB.Core.Services;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// NonShared makes every import create a new instance, so dialogs do not share state.
    /// </summary>
    [Export(typeof(UpdateDeadLineViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComVisible(false)]
    [Serializable]
    public class UpdateDeadLineViewModel : ViewModel<IUpdateDeadLineView>
    {
        /// <summary>
        /// ProjectTemplates dereferences Project, so Project must be set before anything reads the
        /// templates, or a NullReferenceException follows.
        /// </summary>
        public Project Project { get; set; }
        /// <summary>
        /// 项目模板
        /// </summary>
        public ObservableCollection<ProjectTemplate> ProjectTemplates { get { return Project.ProjectTemplates; } }
        /// <summary>
        /// 选择的模板
        /// </summary>
        public ProjectTemplate SelectedTemplate
        {
            get;
            set;
        }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName
        {
            get;
            set;
        }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? DeadLine
        {
            // Nullable, so the dialog can hold no date at all.
            get;
            set;
        }
        /// <summary>
        /// 位置
        /// </summary>
        public string Location
        {
            get;
            set;
        }
        /// <summary>
        /// 其他属性是否可编辑
        /// </summary>
        public bool CanEditing
        {
            get;
            set;
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get;
            set;
        }
        /// <summary>
        /// 确定命令
        /// </summary>
        public ICommand OkCommand
        {
            get;
            set;
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Only the view is closed; no property is reset or changed.
            this.View.Close();
        }
        /// <summary>
        /// 对话框显示
        /// </summary>
        /// <param name="owner">父窗体</param>
        public bool Showdialog(object owner)
        {
            // The owner is assigned before ShowDialog so it is already in place when the window
            // opens.
            View.Owner = owner;
            return View.ShowDialog();
        }
        /// <summary>
        /// 确定
        /// </summary>
        public void Ok()
        {

        }
    }
}
