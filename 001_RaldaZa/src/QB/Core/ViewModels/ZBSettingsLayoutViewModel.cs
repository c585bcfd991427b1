using QB.Core.Views;
using QB.Fx.Applications;
using System;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace QB.Core.ViewModels
{
	/// <summary>
	/// 《招标文件设置》布局数据模型
	/// </summary>
	[Export, Serializable]
	public class ZBSettingsLayoutViewModel : ViewModel<IZBSettingsLayoutView>
	{
		/// <summary>
		/// Typed as object so any view can fill the content region. The checked flags below are
		/// independent properties, and nothing here keeps them exclusive or in step with this view.
		/// </summary>
		public object ContentView { get; set; }

		/// <summary>
		/// 显示招标文件列表命令
		/// </summary>
		public ICommand ShowZBDocumentListCommand { get; set; }

		/// <summary>
		/// 显示自定义科目列表命令
		/// </summary>
		public ICommand ShowZDKZJSettingsCommand { get; set; }

		/// <summary>
		/// 是否为招标项目（招标工程量清单）
		/// </summary>
		public bool BoolZbDog { get; set; }

		/// <summary>
		/// 是否选中”招标文件“
		/// </summary>
		public bool IsShowZBDocumentsChecked { get; set; }

		/// <summary>
		/// 是否选中”自定科目“
		/// </summary>
		public bool IsShowZDKZJChecked { get; set; }

		private ZBSettingsLayoutView _layoutView;

		/// <summary>The layout's view: the one attached, else one made when first asked for.</summary>
		public ZBSettingsLayoutView ZBSettingsLayoutView
		{
			get { return _layoutView ?? (_layoutView = (View as ZBSettingsLayoutView) ?? new ZBSettingsLayoutView()); }
		}

		public CurrentProjectViewModel CurrentProjectViewModel { get; set; }

		public ZBSettingsToolbarViewModel ToolbarViewModel { get; set; }
	}
}
