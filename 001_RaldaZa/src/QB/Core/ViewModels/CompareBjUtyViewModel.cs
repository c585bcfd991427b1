using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 报价清单比较均衡性视图模型
    /// </summary>
    [Export]
    public class ComPareBjUtyViewModel:ViewModel<ICompareBjUtyView>
    {
        /// <summary>
        /// Two separate uniformity result sets of the same row type.
        /// </summary>
        public List<BjUniformity> BjUtys { get; set; }
        public List<BjUniformity> BjUtysxj { get; set; }
        public BjUniformity SelectItem { get; set; }
    }
}
