/*
 * Holds the bindable state for a dialog that names a new template: command slots, a list of
 * EvalItem templates, the entered name, and two string properties, oldname and Path. ShowDialog
 * binds the given view to the base view holder and shows it modally, and the dialog's result is
 * what the method returns.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QB.Core.Business;
using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Main.Modules.Domain;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 新建文档 视图模型
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AddTemplateViewModel : ViewModel<IAddTemplateView>
    {
        public string oldname { get; set; }
        public string Path { get; set;}
        /// <summary>
        /// 确定命令
        /// </summary>
        public ICommand SaveCommand { get; set; }
        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// 分部分项模板
        /// </summary>
        public List<EvalItem> EvaluaTemplates { get; set; }

        /// <summary>
        /// 模板名
        /// </summary>
        public string TempleName { get; set; }

        /// <summary>
        /// Takes the view as a dynamic owner, casts it to IAddTemplateView and stores it in
        /// m_View.View before showing it, so the holder points at the open dialog while it runs.
        /// </summary>
        public bool ShowDialog(dynamic owner)
        {
            var window = (IAddTemplateView)owner;
            m_View.View = window;
            window.Owner = owner;
            var win=  window.GetView ();
            // Value unwraps the nullable dialog result into the bool returned here.
            return win.ShowDialog().Value;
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

        /// <summary>
        /// 查找文件夹
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool LookupDirs(string path)
        {
            return false;
        }
    }
}
