/*
 * Shows a waiting view and later closes it through the same stored object.
 */
using System;
using System.ComponentModel.Composition;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Core.DataModels;
using System.ComponentModel;
using System.Windows.Controls.Primitives;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 等待中 视图模型
    /// </summary>
    [Serializable]
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class WaittingViewModel : ViewModel<IWaittingView>
    {
        /// <summary>
        /// 窗口
        /// </summary>
        public dynamic WatingView { get; set; }

        private void DoWork(object sender, DoWorkEventArgs e) { }

        private void Init()
        {
        }

        /// <summary>
        /// Must run before ClosethreadView. It stores owner in WatingView, calls its Show and then
        /// Init, and returns nothing.
        /// </summary>
        public void Showdialog(dynamic owner)
        {
            WatingView = owner;
            WatingView.Show();
            Init();
        }

        public void ClosethreadView()
        {
            // Forwards to the stored view by a dynamic call that is resolved at run time.
            WatingView.ClosethreadView();
        }
    }
}
