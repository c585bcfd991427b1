/*
 * Pairs one Mmitems entry with a command for showing its details. Both are given to the
 * constructor and cannot be changed afterwards, so there is no change notification.
 */
using QB.Fx;
using QB.Model;
using System;
using System.Windows.Input;

namespace QB.Core.DataModels
{
    [Serializable]
    public class MItemsCompareDataModel : BindableBase
    {
        private readonly Mmitems materails;
        private readonly ICommand _detailCommand;

        public Mmitems Materails { get => materails; }

        public ICommand DetailCommand { get => _detailCommand; }

        public MItemsCompareDataModel(Mmitems materails, ICommand detailCommand):base()
        {
            this.materails = materails;
            this._detailCommand = detailCommand;
        }
    }
}
