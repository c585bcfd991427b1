using System.Windows;
using System.Windows.Controls;

using QB.Fx.Applications;
using QB.Infrastructure.Interfaces.Applications;
using System.ComponentModel.Composition;

namespace QB.Infrastructure.Modules.Applications.Views
{
	/// <summary>
	/// View states
	/// </summary>
	public enum ContentViewState
	{
		/// <summary>
		/// StartView
		/// </summary>
		StartViewVisible,

		/// <summary>
		/// IContentView
		/// </summary>
		ContentViewVisible
	}
}
