/*
 * Layout view whose single method shows it as a dialog over an owner.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
    public interface ITemplateManageLayoutView : IView
	{
		#region Methods
		void ShowDialog(object ower);
		#endregion
	}
}
