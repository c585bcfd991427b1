/*
 * List view with batch select, batch cancel and refresh that builds an IZYSettingExcelHelper from
 * a document, kzjXmlPath and guideline version.
 */
using QB.Core.Base;
using QB.Fx.Applications;
using QB.Model;

namespace QB.Core.Views
{
	public interface IZYCLItemListView : IView
	{
		void batchSelect();

		void batchCancel();

		void RefreshData();

		IZYSettingExcelHelper ShowForm(Document doc, string kzjXmlPath, string guidelineVersion);
	}
}
