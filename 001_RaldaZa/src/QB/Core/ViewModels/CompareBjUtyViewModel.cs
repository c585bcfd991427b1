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

        private bool _statistical;

        /// <summary>
        /// The view's message box.
        /// </summary>
        public QB.Core.Services.MessageBoxService MessageBoxService { get; } = new QB.Core.Services.MessageBoxService();

        /// <summary>
        /// 统计: the rows count statistically (the controller rebuilds them when it changes).
        /// </summary>
        public bool Statistical
        {
            get { return _statistical; }
            set { SetProperty(ref _statistical, value); }
        }

        /// <summary>
        /// The compared rows shown.
        /// </summary>
        public BjUniformityCompareDataModel QdBjlist { get; set; }

        /// <summary>
        /// 基准价: the chosen comparison standard's price.
        /// </summary>
        public decimal DatumPiciPrice { get; set; }

        /// <summary>
        /// The evaluation's result the rows are compared from.
        /// </summary>
        public EvaluationResult EvaluationResult { get; set; }

        /// <summary>
        /// The evaluation has run and gave its bidders' results.
        /// </summary>
        public bool IsCompareSuccess
        {
            get { return EvaluationResult != null && System.Linq.Enumerable.Any(EvaluationResult.Results); }
        }

        /// <summary>
        /// Takes out the rows (the view is closing).
        /// </summary>
        public void BatchRemove()
        {
            QdBjlist = null;
            BjUtys = null;
            BjUtysxj = null;
            SelectItem = null;
        }
    }
}
