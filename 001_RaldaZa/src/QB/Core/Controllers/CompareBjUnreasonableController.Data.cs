/*
 * Sets up 异常不平衡's controller and its WinForms grid view. The controller owns one view model and
 * one view instance. Assigning a view model to the view's DataContext triggers Refresh, which
 * rebuilds the grid rows from that view model's ResultList.
 */
using QB.Core.Views;
using QB.Core.ViewModels;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Input;

namespace QB.Core.Controllers
{
    /// <summary>
    /// 异常不平衡's view model, view and commands.
    /// </summary>
    public partial class CompareBjUnreasonableController
    {
        /// <summary>
        /// Passes 异常不平衡 to the base controller's constructor.
        /// </summary>
        public CompareBjUnreasonableController()
            : base("异常不平衡")
        {
        }

        private readonly CompareBjUnreasonableViewModel _compareBjUnreasonableViewModel = new CompareBjUnreasonableViewModel();

        private readonly CompareBjUnreasonableView _compareBjUnreasonableView = new CompareBjUnreasonableView();

        /// <summary>
        /// The commands the evaluation's view shows (计算).
        /// </summary>
        private readonly List<ICommand> _commands = new List<ICommand>();

        public IEnumerable<ICommand> Commands { get { return _commands; } }

        private List<DataModels.Bjpc> GetBjpcs(decimal lowRiskMargin)
        {
            // The margin is formatted with the invariant culture, so the string overload always
            // sees a '.' separator whatever the machine's locale; for example, 0.15 stays "0.15"
            // and does not become "0,15".
            return GetBjpcs(lowRiskMargin.ToString(CultureInfo.InvariantCulture));
        }
    }
}

namespace QB.Core.Views
{
    /// <summary>
    /// 异常不平衡's rows (序号, 编码, 名称, 单位, 工程量, 判定) of the view model it shows.
    /// </summary>
    public class CompareBjUnreasonableView : UserControl, ICompareBjUnreasonableView
    {
        private object _dataContext;

        public CompareBjUnreasonableView()
        {
            Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            // Each header text is both the column's name and its header text, so the six columns
            // can be addressed by these same labels.
            foreach (var head in new[] { "序号", "编码", "名称", "单位", "工程量", "判定" })
                Grid.Columns.Add(head, head);
            Controls.Add(Grid);
        }

        public DataGridView Grid { get; private set; }

        public object DataContext
        {
            get { return _dataContext; }
            // Setting the context rebuilds the grid at once, so a newly assigned view model shows
            // without a separate refresh call.
            set { _dataContext = value; Refresh(); }
        }

        /// <summary>
        /// Shows the view model's rows again.
        /// </summary>
        public override void Refresh()
        {
            // Rows are cleared first so that repeated refreshes do not append duplicates. A
            // context that is not this view model, or a null ResultList, leaves the grid empty.
            Grid.Rows.Clear();
            var viewModel = _dataContext as CompareBjUnreasonableViewModel;
            if (viewModel != null && viewModel.ResultList != null)
                foreach (var row in viewModel.ResultList)
                    Grid.Rows.Add(row.Num, row.Code, row.Name, row.Unit, row.Quantity, row.Value);
            // Repaints the control after its rows have changed.
            base.Refresh();
        }
    }
}
