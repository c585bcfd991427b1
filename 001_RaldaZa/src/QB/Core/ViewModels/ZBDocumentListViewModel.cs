using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 招标文件
    /// </summary>
	[Export, Serializable]
	public class ZBDocumentListViewModel : ViewModel<IZBDocumentListView>
	{
		/// <summary>
		/// 招标文件列表
		/// </summary>
		public ObservableCollection<DocumentDataModel> Documents { get; set; }

		/// <summary>
		/// Supplied by the owner. This class never creates it, so it stays null until assigned.
		/// </summary>
		public ICommand ImportCommand { get; set; }

		/// <summary>The tender catalogs chosen, as a tree.</summary>
		public TreeModel CatalogListModel { get; set; }

		/// <summary>Opens the tender document list again.</summary>
		public ICommand ShowZBDocumentListCommand { get; set; }
	}
}
