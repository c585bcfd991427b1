/*
 * Holds two view objects, LeftView and RightView, for the layout view to bind; NonShared creation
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
    public class HorizontalLayoutViewModel : ViewModel<IHorizontalLayoutViewView>
    {
        public object LeftView { get; set; }
        public object RightView { get; set; }
    }
}
