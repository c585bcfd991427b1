using System;
using System.ComponentModel.Composition;

namespace QB.Fx.Applications
{
    /// <summary>
    /// Base class for all ViewModel classes in the application.
    /// </summary>
    /// <typeparam name="TView">
    /// Type of corresponding View to this ViewModel, the View Type must implement the IView interface
    /// </typeparam>
    [Serializable]
    public class ViewModel<TView> : ViewModelCore<TView>, IPartImportsSatisfiedNotification
        where TView : IView
    {
        /// <summary>
        /// Holds the view a view model is shown in; ShowDialog and Show attach the window given as
        /// owner through m_View.View.
        /// </summary>
        protected sealed class ViewSlot
        {
            public TView View { get; set; }
        }

        protected readonly ViewSlot m_View = new ViewSlot();

        /// <summary>
        /// MEF creates view models without a view; the view is attached later through m_View.
        /// </summary>
        protected ViewModel()
            : base(default(TView))
        {
        }

        /// <summary>
        /// The view attached through m_View, or null before one is attached.
        /// </summary>
        public new TView View
        {
            get { return m_View.View; }
        }

        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Runs after MEF has satisfied all imports: the OnImportsSatisfied override first, then
        /// Initialize, then OnInitialized. Overrides can rely on the imports being set.
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            OnImportsSatisfied();
            Initialize();
            OnInitialized();
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Override this method to be called when imports are satisfied.
        /// Implementers should call the base class method at the end of 
        /// their method override.
        /// </summary>
        protected virtual void OnImportsSatisfied()
        {
            // Do nothing.
        }

        /// <summary>
        /// Override this method to run once the view model is initialized.
        /// </summary>
        protected virtual void OnInitialized()
        {
            // Do nothing.
        }

        #endregion

        private void Initialize()
        {
            
        }

        /// <summary>
        /// 所有者: the window a dialog of this view model is shown over.
        /// </summary>
        public object Owner { get; set; }

        /// <summary>
        /// The service or view model of the given type the dialogs of this view model use (a new one).
        /// </summary>
        public T GetRequiredService<T>() where T : class, new()
        {
            return new T();
        }

        /// <summary>
        /// A view model of the given type for a part of this view model's window.
        /// </summary>
        public T GetViewModel<T>() where T : class, new()
        {
            return GetRequiredService<T>();
        }
    }

    /// <summary>
    /// The name of the property a view model last told of a change (BindableBase.OnPropertyChanged),
    /// which a view model's handler of that change reads (ZYCLItemListViewModel.DoPrFilter).
    /// </summary>
    public static class ViewModel
    {
        public static string PropertyName { get; set; }
    }
}
