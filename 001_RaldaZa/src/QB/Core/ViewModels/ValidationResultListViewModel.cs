using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Windows.Input;
using QB.Fx.Applications;
using QB.Core.Services;
using QB.Core.Views;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 检验信息列表视图模型
    /// </summary>
    [Export]
    [ComVisible(false)]
    public class ValidationResultListViewModel : ViewModel<IValidationResultListView>
    {
        /// <summary>
        /// 检验结果列表
        /// </summary>
        public IEnumerable<ValidationResult> Results { get; set; }

        /// <summary>
        /// 选中的检验结果
        /// </summary>
        public ValidationResult SelectResult { get; set; }

        /// <summary>
        /// 更新状态
        /// </summary>
        public ICommand UpdateStateCommand { get; set; }

    }
}
