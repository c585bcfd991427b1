/*
 * Backs a dialog that defines a comparison entry: a name in TypeName, the flags FeeBool and
 * FeeRateBool, a UseRate flag and an OK command slot. ShowDialog resets the flags, binds the given
 * view and shows it modally, then returns the dialog's result.
 */
using System.ComponentModel.Composition;
using System.Windows.Input;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Core.Business;
using QB.Core.DataModels;
namespace QB.Core.ViewModels
{
    /// <summary>
    /// 新增对比条目 视图模型
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class NonCompateFeeTypeViewModel : ViewModel<INonCompateFeeTypeView>
    {

        /// <summary>
        /// 确定按钮
        /// </summary>
        public ICommand OKCommand { get; set; }

        /// <summary>
        /// 费用值
        /// </summary>
        public bool FeeBool
        {
            get; set;
        }
        /// <summary>
        /// 费用比例
        /// </summary>
        public bool FeeRateBool
        {
            get; set;
        }
        /// <summary>
        /// 是否使用费率
        /// </summary>
        public bool UseRate { get; set; }
        /// <summary>
        /// 对比名称
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="owner"></param>
        public bool ShowDialog(dynamic owner)
        {
            // Defaults are restored on every show, so the dialog opens with FeeBool on and
            // FeeRateBool and UseRate off, whatever an earlier call left.
            UseRate = false;
            FeeRateBool = false;
            FeeBool = true;
            var window = (INonCompateFeeTypeView)owner;
            m_View.View = window;
            window.Owner = owner;
            // Value unwraps the nullable result of the modal dialog.
            var bo = window.GetView().ShowDialog();
            return bo.Value;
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
    }
}
