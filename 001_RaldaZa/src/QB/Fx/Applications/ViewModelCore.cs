using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;

namespace QB.Fx.Applications
{
	/// <summary>
	/// Base class for view models, which are tightly bound with a view instance.<c>ViewModelCore</c> maintains a reference to the target view.
	/// <para>View model classes either should inherit <c>ViewModelCore</c> or the <see cref="ViewModel"/> base class.</para>
	/// </summary>
	/// <typeparam name="TView">
	/// Type of the associated view class. The class must implement the <see cref="IView"/> interface.
	/// </typeparam>
	[Serializable]
	[ComVisible(false)]
	public abstract class ViewModelCore<TView> : BindableBase where TView : IView
	{
		/// <summary>
		/// Set once by the constructor and never reassigned, so a view model stays tied to one
		/// view. A null view is stored as given.
		/// </summary>
		readonly TView view;


		/// <summary>
		/// Obtains the value, associated with the view, which was passed as an argument to the constructor.
		/// </summary>
		public object View
		{
			// Exposes the view untyped so callers that do not know TView can still reach it.
			get { return ViewCore; }
		}

		/// <summary>
		/// Obtains the value, associated with the view, which was passed as an argument to the constructor.
		/// </summary>
		protected TView ViewCore
		{
			get { return view; }
		}

		/// <summary>
		/// Initializes the view model's instance with the specified value for the associated view.
		/// </summary>
		/// <param name="view">The view this view model instance supports.</param>
		/// <param name="initializeDataContext"><c>true</c> to initialize data context, <c>false</c> otherwise.</param>
		protected ViewModelCore(TView view, bool initializeDataContext = true)
		{
			this.view = view;
		}
	}
}
