/*
 * Supplies a view with the choice of decimal places, the chosen count, a description and the
 * collection of calculation items.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Collections.ObjectModel;
using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Infrastructure.Interfaces.Applications;
using QB.Main.Modules.Domain;

namespace QB.Core.ViewModels
{
    [Serializable, Export, ComVisible(false)]
    public class ZDKZJCalcTemplateViewModel : ViewModel<IZDKZJCalcTemplateView>
    {
       
        public int[] DecimalsArray
        {
            // Built from the DigitDecimal enum on every read; GetValues returns a new array each
            // call.
            get { return System.Enum.GetValues(typeof(DigitDecimal)) as int[]; }
        }

        public int Decimals { get; set; }

        public string Description { get; set; }

        public ObservableCollection<CalcItem> CalcItems { get; set; }

    }
}
