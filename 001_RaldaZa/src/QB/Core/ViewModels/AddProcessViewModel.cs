/*
 * Holds the bindable state for a dialog that picks a process template: command slots, a list of
 * template names, the chosen item and the names already in use. ShowDialog attaches the given view
 * to the base view holder, shows it modally and returns the dialog's result.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Main.Modules.Domain;
using System.Windows.Input;
using QB.Core.Business;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 新建文档 视图模型
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AddProcessViewModel : ViewModel<IAddProcessView>
    {
 
        /// <summary>
        /// 确定命令
        /// </summary>
        public ICommand SaveCommand { get; set; }
        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand { get; set; }


        /// <summary>
        /// 文件类型
        /// </summary>
        public List<string> ProcessTemplateList { get; set; }

        /// <summary>
        /// 选中项
        /// </summary>
        public string SelectItem { get; set; }

        /// <summary>
        /// 已存在模板名
        /// </summary>
        public List<string> HaveFileName { get; set; }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="owner"></param>
        public bool ShowDialog(dynamic owner)
        {
            // The caller passes the view itself as owner, so the cast to IAddProcessView fails at
            // run time if it does not implement that interface.
            var window = (IAddProcessView)owner;
            m_View.View = window;
            window.Owner = owner;
            var win=  window.GetView ();
            // Blocks until the dialog closes; Value unwraps its nullable result into the bool
            // returned below.
            var bo = win.ShowDialog().Value;
            return bo;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
         
        }

        /// <summary>
        /// 关闭方法
        /// </summary>
        private void Cancel()
        {
        }
    }
}
