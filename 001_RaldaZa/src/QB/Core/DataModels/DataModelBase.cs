/*
 * Base for bindable, selectable models. Every set of IsSelected stores the flag and calls
 * OnPropertyChanged with "IsSelected", even if the value did not change.
 */
using System;
using QB.Fx;

namespace QB.Core.DataModels
{
    [Serializable]
    public abstract class DataModelBase : BindableBase, ICanSelect
    {
        bool _isSelected;

        protected DataModelBase() { }


        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged( "IsSelected" );
            }
        }
    }
}
