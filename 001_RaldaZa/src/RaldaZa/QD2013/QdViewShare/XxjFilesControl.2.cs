/*
 * WinForms user control that combines standard and DevExpress widgets: a navigation combo,
 * province, city and area-name combos, an area popup list, a date picker, a search button and two
 * tab pages. Its state pairs a search Task with its CancellationTokenSource and a download Task
 * with its own, alongside loading and downloading flags, page index, count and size counters, and
 * a list of selected areas. The using aliases give short names to lists of XxjNavClass,
 * ReturnXXJModel and ReturnXXJDetilsModel.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.Data;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.XxjServiceReference;
using RaldaZa.QD2013.Args;
using RaldaZa.QD2013.Interface;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Controls;
using RaldaZa.CommonLib;
using XxjNavData = System.Collections.Generic.List<RaldaZa.QD2013.Model.XxjNavClass>;
using XxjReturnData = System.Collections.Generic.List<RaldaZa.QD2013.Model.ReturnXXJModel>;
using XxjReturnDetilsData = System.Collections.Generic.List<RaldaZa.QD2013.Model.ReturnXXJDetilsModel>;

namespace RaldaZa.QD2013.QdViewShare
{
	/// <summary>
	/// 建委信息价的展示窗口
	/// </summary>
	public partial class XxjFilesControl : UserControl
	{
		private FilesViewState _viewState;
		/// <summary>
		/// Readonly fixes only the reference; the list's contents can still change.
		/// </summary>
		private readonly List<string> _selectedAreas;
		private int _pageIndex;
		private GcClTable _clTable;
		private bool _isLoading;
		/// <summary>
		/// This is a separate object from _downloadCancellation, so cancelling a search token does
		/// not by itself cancel a download token.
		/// </summary>
		private CancellationTokenSource _searchCancellation;
		private CancellationTokenSource _downloadCancellation;
		private System.Threading.Tasks.Task _searchTask;
		private bool _isDownloading;
		private System.Threading.Tasks.Task _downloadTask;
		private int _pageCount;
		private int _pageSize;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cbNav;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.PopupContainerEdit popupArea;
		private DevExpress.XtraEditors.PopupContainerControl popupContainerArea;
		private DevExpress.XtraEditors.ImageListBoxControl listArea;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private DevExpress.XtraEditors.ComboBoxEdit cbProvince;
		private DevExpress.XtraEditors.ComboBoxEdit cbCity;
		private DevExpress.XtraEditors.ComboBoxEdit cbAreaName;
		private DevExpress.XtraBars.Navigation.TabPane tabPane;
		private DevExpress.XtraBars.Navigation.TabNavigationPage tabPageXxj;
		private DevExpress.XtraBars.Navigation.TabNavigationPage tabPageFiles;
		private System.Windows.Forms.Button btnSearch;

		/// <summary>
		/// P/Invoke binding to the user32 SwitchToThisWindow function, which brings the window with
		/// the given handle to the front; fAltTab asks for Alt+Tab-style switching.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SwitchToThisWindow")]
		private static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

		/// <summary>
		/// Delegate type for a callback that receives an EventArgs and returns nothing.
		/// </summary>
		private delegate void ArgsCallback(EventArgs e);

		/// <summary>
		/// Enum backed by int; its single member has the value 0.
		/// </summary>
		public enum XxjNavName : int
		{
			福建省17年定额 = 0,
		}
	}
}
