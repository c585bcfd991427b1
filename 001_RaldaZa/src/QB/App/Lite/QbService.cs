/*
 * Shows the settings window for a document. It fills the report file field and sends the report
 * stream by messenger, loads the material dictionary, shows the window, then builds the material
 * and item list view models. The views are created once and reused on every call.
 */
using QB.App.Lite.View;
using QB.Core;
using QB.Core.ViewModels;
using QB.Fx.Presentation.Services;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace QB.App.Lite
{
	internal class QbService : IQbService, IDisposable
	{
		private readonly MessageService _messageService;

		private readonly ZYSettingsWindow _zySettingsView;

		private readonly CatalogTreeView _catalogTreeView;

		private readonly ZYXMItemListView _zyxmItemListView;

		private readonly ZYCLItemListView _zyclItemListView;

		public QbService()
		{
			this._messageService = new MessageService();
			this._catalogTreeView = new CatalogTreeView(null);
			this._zySettingsView = new ZYSettingsWindow();
			this._zyxmItemListView = new ZYXMItemListView(null);
			this._zyclItemListView = new ZYCLItemListView(null);
		}

		public void Dispose()
		{
		}

		public void ShowZYSettings(object outdoc, string filePath, ref string reportXmlFilePath, ref MemoryStream reportXmlFileStream)
		{
			// The text box shows only the file name, or is empty when no path is given, while the
			// tooltip holds the full path.
			this._zySettingsView._txtReportXmlFile.Text = ((reportXmlFilePath == null) ? "" : Path.GetFileName(reportXmlFilePath));
			this._zySettingsView.evsvm.ReportXmlFilePath = reportXmlFilePath;
			this._zySettingsView._txtReportXmlFile.ToolTip = reportXmlFilePath;
			QbMessenger.Instance.Send<QbReportOnlyViewModel>(this._zySettingsView._txtReportXmlFile, new QbReportOnlyViewModel
			{
				ReportStream = reportXmlFileStream
			}, CmdTag.EvaluationSummaryItemReportOnlyAttachmentXmlFileCmd, null);
			ZYSettingsWindow zyxmSetting = this._zySettingsView;
			// outdoc must be a QB.Model.Document, because any other object makes the as-cast null
			// and the property access throw.
			QB.Core.Dto.ZYXMSBDATA clsb = (outdoc as QB.Model.Document).CorData.ZYCL2;
			zyxmSetting.clsbvm.ClDictionary = new ObservableCollection<QB.Core.Dto.ZYCLSBDATA>((clsb == null || clsb.Datas == null) ? Enumerable.Empty<QB.Core.Dto.ZYCLSBDATA>() : clsb.Datas);
			this._messageService.Show(this._zySettingsView, null, null);
			QB.Core.Dto.ZYXMSBDATA clsb2 = (outdoc as QB.Model.Document).CorData.ZYCL2;
			// The data is read again after Show, so the list view models use the document's state
			// after the window.
			QB.Core.Dto.ZYCLSBDATA[] datas = (clsb2 != null) ? clsb2.Datas : null;
			QB.Core.Dto.ZYXMSBDATA clsb3 = (outdoc as QB.Model.Document).CorData.ZYXM2;
			ZYCLItemListViewModel zyclItemListViewModel = new ZYCLItemListViewModel(datas, (clsb3 != null) ? clsb3.Datas2 : null);
			this._zyclItemListView.vm = zyclItemListViewModel;
			// The item list view model takes the material view model's SbXmItemsSource, so the
			// material model must be built first.
			ZYXMItemListViewModel zyxmItemListViewModel = new ZYXMItemListViewModel(zyclItemListViewModel.SbXmItemsSource);
			this._zyxmItemListView.vm = zyxmItemListViewModel;
		}
	}
}
