/*
 * Layout view model for an ITBSettingsLayoutView, holding two slots for the list views it
 * arranges.
 */
using QB.Core.Views;
using QB.Fx.Applications;
using System;
using System.ComponentModel.Composition;

namespace QB.Core.ViewModels
{
	[Export, Serializable]
	public class TBSettingsLayoutViewModel : ViewModel<ITBSettingsLayoutView>
	{
		/// <summary>
		/// Typed as object, so any view instance can be assigned here; nothing in this class checks
		/// its kind.
		/// </summary>
		public object TBRListView { get; set; }

		public object TBDocumentListView { get; set; }
	}
}
