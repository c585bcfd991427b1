/*
 * Holds two view objects, TopView and BottomView, for the layout view to bind; NonShared creation
 * gives each import its own instance.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using QB.Core.Views;
using QB.Fx.Applications;

namespace QB.Core.ViewModels
{
    [Export]
    [ComVisible(false)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Serializable]
    public class VerticalLayoutViewModel : ViewModel<IVerticalLayoutView>
    {
        public object TopView { get; set; }
        public object BottomView { get; set; }
    }
}
