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

        #endregion

        private void Initialize()
        {
            
        }
    }
}
