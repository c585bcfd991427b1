/*
 * Wraps one Bidding for display, together with its total bid price and status and the import and
 * view-details commands supplied by the creator. The bidding and commands are fixed at
 * construction. TBZJ and Status are the only values that change afterwards, and each of them
 * notifies bindings through BindableBase when set.
 */
using System;
using System.Windows.Input;
using QB.Model;
using QB.Fx;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 标段数据模型
    /// </summary>
    [Serializable]
    public class BiddingDataModel : BindableBase
    {
        private decimal _tbzj;
        private string _status;
        private readonly Bidding _bidding;
        private readonly ICommand _importCommand;
        private readonly ICommand _viewDetailsCommand;

        /// <summary>
        /// Arguments are stored as given, with no null checks.
        /// </summary>
        public BiddingDataModel(Bidding bidding, ICommand importCommand, ICommand viewDetailsCommand)
        {
            _bidding = bidding;
            _importCommand = importCommand;
            _viewDetailsCommand = viewDetailsCommand;
        }

        /// <summary>
        /// 标段
        /// </summary>
        public Bidding Bidding
        {
            get { return _bidding; }
        }

        /// <summary>
        /// 投标总价
        /// </summary>
        public decimal TBZJ
        {
            get { return _tbzj; }
            set
            {
                _tbzj = value;
                // The setter has no equality check, so assigning an unchanged value still raises
                // the notification. The string must match the property name for bound views to
                // refresh.
                base.RaisePropertyChanged("TBZJ");
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                base.RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// 清单导入命令
        /// </summary>
        public ICommand ImportCommand
        {
            get { return _importCommand; }
        }

        /// <summary>
        /// 查看详细信息命令
        /// </summary>
        public ICommand ViewDetailsCommand
        {
            get { return _viewDetailsCommand; }
        }
    }
}
