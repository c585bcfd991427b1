/*
 * List view with batch select and cancel that builds an IZYSettingExcelHelper for a document.
 */
using QB.Core.Base;
using QB.Fx.Applications;
using QB.Model;

namespace QB.Core.Views
{
	public interface IZYXMItemListView : IView
	{
		void batchSelect();

		void batchCancel();

		IZYSettingExcelHelper ShowForm(Document doc);
	}
}
