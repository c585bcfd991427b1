using System;
using System.Collections.ObjectModel;
using QB.Fx;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 大型模板的数据模型
    /// </summary>
    [Serializable]
    public class BigTemplateDataModel : BindableBase
    {
        #region 定义
        /// <summary>
        /// These setters assign fields without raising a change notification, so bindings will not
        /// see later changes.
        /// </summary>
        private int id;
        private string typeName;
        /// <summary>
        /// SubTemplates stays null until it is assigned. SubTemPlate is not checked to be one of
        /// its entries.
        /// </summary>
        private ObservableCollection<string> subTemPlates;
        private string subTemPlate;
        private string resourcePath;
        private string remark;

        /// <summary>
        /// 模板DBinfo id
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 大家型模板名称
        /// </summary>
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        /// <summary>
        /// 大型模板

        /// </summary>
        public ObservableCollection<string> SubTemplates
        {
            get { return subTemPlates; }
            set { subTemPlates = value; }
        }
        /// <summary>
        /// 选中的模板名称

        /// </summary>
        public string SubTemPlate
        {
            get { return subTemPlate; }
            set { subTemPlate = value; }
        }
        /// <summary>
        /// 模板路径
        /// </summary>
        public string ResourcePath { get { return resourcePath; } set { resourcePath = value; } }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get { return remark; } set { remark = value; } }

        /// <summary>
        /// 名称 (TypeName)
        /// </summary>
        public string Name { get { return TypeName; } set { TypeName = value; } }

        /// <summary>
        /// The catalog node the big template is shown under.
        /// </summary>
        public TemPlateCatalogDateModel SelectedNode { get; set; }




        #endregion

    }
}
