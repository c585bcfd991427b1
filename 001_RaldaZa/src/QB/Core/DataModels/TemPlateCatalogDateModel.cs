using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using QB.Fx;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 目录视图下的数据模型
    /// </summary>
    [Serializable]
    public class TemPlateCatalogDateModel : BindableBase
    {
        /// <summary>
        /// 获取或设置目录名
        /// </summary>
        private string _mc;
        /// <summary>
        /// Catalogs nest as the same type, and Level records the depth. All collections stay null
        /// until they are assigned.
        /// </summary>
        private ObservableCollection<TemPlateCatalogDateModel> catalogs;
        /// <summary>
        /// 选中的二级目录
        /// </summary>
        TemPlateCatalogDateModel selectCatalog;

        /// <summary>
        /// 目录字典
        /// </summary>
        Dictionary<string, TemPlateCatalogDateModel> catalogDic;


        /// <summary>
        /// DBinfo实体
        /// </summary>
        List<DBinfoDataModel> dBinfoDataList;



        /// <summary>
        /// 二级目录
        /// </summary>
        public ObservableCollection<TemPlateCatalogDateModel> Catalogs
        {
            get { return catalogs; }
            set { catalogs = value; }
        }
        /// <summary>
        /// 选中的二级目录
        /// </summary>
        public TemPlateCatalogDateModel SelectCatalog { get { return selectCatalog; } set { selectCatalog = value; } }
        /// <summary>
        /// 目录字典
        /// </summary>
        public Dictionary<string, TemPlateCatalogDateModel> CatalogDic
        {

            get
            {
                return catalogDic;
            }
            set
            {
                catalogDic = value;
            }
        }

        /// <summary>
        /// DBinfo实体
        /// </summary>
        public List<DBinfoDataModel> dBinfoDatas
        {

            // Returns the stored list itself, so callers share it and can change it.
            get { return dBinfoDataList; }
            set { dBinfoDataList = value; }
        }

        /// <summary>
        /// 获取或设置目录名
        /// </summary>
        public string MC
        {
            get { return _mc; }
            set { _mc = value; }
        }

        /// <summary>
        /// 获取或设置该目录是否已选择
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// 是否选中了该目录
        /// </summary>
        public bool IsSelected
        {
            // The setter raises no change notification, so a bound selection does not refresh when
            // this is set from code.
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// 相对路径
        /// </summary>
        private string path;
        /// <summary>
        /// 设置或获取相对路径
        /// </summary>
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// 目录的级别
        /// </summary>
        private int level;
        /// <summary>
        /// 设置或获取目录的级别
        /// </summary>
        public int Level
        {
            get { return level; }
            set { level = value; }
        }
        /// <summary>
        /// 模板种类
        /// </summary>
        string templateKind;

        /// <summary>
        /// 模板种类
        /// </summary>
        public string TemplateKind { get { return templateKind; } set { templateKind = value; } }

        /// <summary>
        /// 名称: the catalog name (MC).
        /// </summary>
        public string Name { get { return MC; } set { MC = value; } }

        /// <summary>
        /// 模板路径: the relative path (Path).
        /// </summary>
        public string TemplatePath { get { return Path; } set { Path = value; } }

        /// <summary>
        /// 模板Guid
        /// </summary>
        public string TemPlateGuid { get; set; }

        /// <summary>
        /// 原模板路径 (the templatepath attribute of the template's table)
        /// </summary>
        public string OldModelName { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// 排序号 (TypeSort)
        /// </summary>
        public string TemplateSort { get; set; }

        /// <summary>
        /// 名称可编辑 (a new catalog)
        /// </summary>
        public bool IsEdit { get; set; }

        /// <summary>
        /// 全名: the names from the tree's root down to this node, joined by '\'.
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// The node this node was added under (the collection it sits in sets it).
        /// </summary>
        public TemPlateCatalogDateModel Parent { get; set; }

        /// <summary>
        /// The tree the node belongs to.
        /// </summary>
        public TemPlateCatalogTree NodeOwner { get; set; }

        /// <summary>
        /// The directory node selected when this node was added.
        /// </summary>
        public TemPlateCatalogDateModel SelectedNode { get; set; }

        private IList<TemPlateCatalogDateModel> dirChildren;
        private ObservableCollection<TemPlateCatalogDateModel> children;
        private ObservableCollection<TemPlateCatalogDateModel> calcChildren;
        private ObservableCollection<TemPlateCatalogDateModel> bigChildren;

        /// <summary>
        /// 子目录
        /// </summary>
        public IList<TemPlateCatalogDateModel> DirChildren
        {
            get { return dirChildren ?? (dirChildren = new TemPlateCatalogNodes(this)); }
            set
            {
                dirChildren = value;
                if (value != null)
                {
                    foreach (var item in value) { if (item != null) item.Parent = this; }
                }
            }
        }

        /// <summary>
        /// 项目节点
        /// </summary>
        public ObservableCollection<TemPlateCatalogDateModel> Children { get { return children ?? (children = new TemPlateCatalogNodes(this)); } }

        /// <summary>
        /// 计算程序模板
        /// </summary>
        public ObservableCollection<TemPlateCatalogDateModel> CalcChildren { get { return calcChildren ?? (calcChildren = new TemPlateCatalogNodes(this)); } }

        /// <summary>
        /// 大模板
        /// </summary>
        public ObservableCollection<TemPlateCatalogDateModel> BigChildren { get { return bigChildren ?? (bigChildren = new TemPlateCatalogNodes(this)); } }

        /// <summary>
        /// Sets FullName from the parent's full name and the item's text.
        /// </summary>
        public void FormatFullName(TreeItemModel item)
        {
            string parentName = Parent == null ? null : (Parent.FullName ?? Parent.Name);
            FullName = string.IsNullOrEmpty(parentName) ? item.Text : parentName + "\\" + item.Text;
        }

    }
}
