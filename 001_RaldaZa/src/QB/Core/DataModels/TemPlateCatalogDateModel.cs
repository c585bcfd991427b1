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

    }
}
