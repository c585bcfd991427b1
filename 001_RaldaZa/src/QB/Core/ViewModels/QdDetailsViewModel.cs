/*
 * Holds two XmItem values for the details view; each MEF import gets its own instance (NonShared),
 * and setting either value raises no change notification.
 */
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using QB.Fx.Applications;
using QB.Core.Views;
using QB.Model;
using QB.Core;
using QB.Core.Services;

namespace QB.Core.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComVisible(false)]
    public class QdDetailsViewModel : ViewModel<IQdDetailsView>
    {
        public XmItem Value1
        {
            get;
            set;
        }
        public XmItem Value2
        {
            get;
            set;
        }
    }
}
