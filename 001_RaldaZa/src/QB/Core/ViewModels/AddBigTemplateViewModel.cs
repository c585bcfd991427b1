using System.Collections.Generic;
using System.ComponentModel.Composition;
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
    public class AddBigTemplateViewModel : ViewModel<IAddBigTemplateView>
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
        public List<string> BigTemplateList { get; set; }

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
            // Owner must implement IAddBigTemplateView; it becomes both the view and its own
            // Owner.
            var window = (IAddBigTemplateView)owner;
            // The view is attached before showing, so it is in place for the whole time the dialog
            // is open.
            m_View.View = window;
            window.Owner = owner;
            var win=  window.GetView ();
            // Blocks until the window closes and returns its result; .Value throws
            // InvalidOperationException when the result is null, so callers only see true or
            // false.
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
    }
}
