using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using QB.Fx.Applications;
using QB.Core.Views;
using System.Windows.Input;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// NonShared gives each import a fresh instance, so Result and Text never carry over from an
    /// earlier dialog.
    /// </summary>
    [Export(typeof(TextEditorViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComVisible(false)]
    [Serializable]
    public class TextEditorViewModel : ViewModel<ITextEditorView>
    {
        /// <summary>
        /// 结果 Value==true,表示编辑对话框执行了“确定”；Value==false,表示编辑对话框执行了“取消”或关闭按钮
        /// </summary>
        public bool Result
        {
            get;
            set;
        }
        /// <summary>
        /// 可编辑文本
        /// </summary>
        public string Text
        {
            get;
            set;
        }
        /// <summary>
        /// 确定按钮命令
        /// </summary>
        public ICommand OKCommand
        {
            get;
            set;
        }
        /// <summary>
        /// 对话框显示
        /// </summary>
        public void Show(object owner)
        {
            // The view opens with the owner window as its owner.
            View.Show(owner);
        }
        /// <summary>
        /// 确定
        /// </summary>
        private void OK()
        {
            // Result is set before Close so it is already true when ShowDialog returns.
            this.Result = true;
            View.Close();
        }
    }
}
