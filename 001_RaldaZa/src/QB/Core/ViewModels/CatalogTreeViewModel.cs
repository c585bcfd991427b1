namespace QB.Core.ViewModels
{
    #region 命名空间……
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Runtime.InteropServices;
    using QB.Fx.Applications;
    using QB.Core.Views;
    using QB.Model;
    using System.Windows;
    using System.Windows.Controls;
    using QB.Core.Services;
    using System.Data.SqlClient;
    #endregion

    /// <summary>
    /// 目录树视图模型。
    /// </summary>
    [ComVisible(false), Export]
    [Serializable]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CatalogTreeViewModel : ViewModel<ICatalogTreeView>
    {
        /// <summary>
        /// 获取或设置分部分项。
        /// </summary>
        public List<Catalog> Catalogs { get; set; }

        /// <summary>
        /// 获取或设置选中的项。
        /// </summary>
        public Catalog SelectedCatalog { get; set; }

        /// <summary>
        /// 展开全部。
        /// </summary>
        public void ExpandAll()
        {

        }

        /// <summary>
        /// 聚焦到第一项。
        /// </summary>
        public void FocusFirst()
        {
            //默认选中主项模板
            if (Variables.ProjectType == 2 || Variables.ProjectType == 7)
            {
                // FirstOrDefault yields null when no catalog matches, and that null is still
                // assigned and passed to Focus; a null Catalogs list throws instead.
                var catalog = this.Catalogs.FirstOrDefault(c => c.Ident == "单项工程" && c.IsSbLayer == true);
                this.SelectedCatalog = catalog;
                this.Focus(catalog);
                // Project types 2 and 7 never fall through to the GLOBAL_NOTE lookup below.
                return;
            }
            //默认选定法律法规目录
            var catalog1 = this.Catalogs.FirstOrDefault(c => c.Ident == "GLOBAL_NOTE");
            // Null when no GLOBAL_NOTE catalog exists; the selection is cleared rather than left
            // unchanged.
            this.SelectedCatalog = catalog1;
            this.Focus(catalog1);
        }

        /// <summary>
        /// 聚焦到第一项。
        /// </summary>
        public void FocusFirstFbfx()
        {
            // Uses the same lookup as the type 2 and 7 branch of FocusFirst, but for every project
            // type; null when nothing matches.
            var catalog = this.Catalogs.FirstOrDefault(c => c.Ident == "单项工程" && c.IsSbLayer == true);
            this.SelectedCatalog = catalog;
            this.Focus(catalog);
        }

        /// <summary>
        /// 聚焦。
        /// </summary>
        public void Focus(string position)
        {
        }

        /// <summary>
        /// 聚焦。
        /// </summary>
        public void Focus(Catalog catalog)
        {
        }

        /// <summary>
        /// 重设滚动条。
        /// </summary>
        public void ResetScroll()
        {
        }
    
        /// <summary>
        /// 基础表: the catalog whose sections the filter of the price-policy comparison adds to a
        /// base table.
        /// </summary>
        public Catalog JcCatalog { get; set; }

        private Catalog _currentCatalog;

        /// <summary>
        /// 当前目录: the catalog checked in the tree.
        /// </summary>
        public Catalog CurrentCatalog
        {
            get { return _currentCatalog; }
            set { _currentCatalog = value; OnPropertyChanged("CurrentCatalog"); }
        }

        /// <summary>
        /// Checks a catalog in the tree: it becomes the current catalog and is focused.
        /// </summary>
        public void CheckCurrentNode(Catalog catalog)
        {
            CurrentCatalog = catalog;
            Focus(catalog);
        }
        /// <summary>
        /// Focuses the current catalog's node in the tree.
        /// </summary>
        public void FocusTreeNodeView()
        {
            Focus(CurrentCatalog);
        }
    }
}
