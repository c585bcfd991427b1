using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.DataModels
{
    /// <summary>
    /// 定位时需要的信息；
    /// </summary>
    [Serializable]
    public class LocationInfo
    {
        public string Position { get; set; }
        public string Path { get; set; }
        public string Page { get; set; }
        /// <summary>
        /// 路径中的一些已结在Path中两个&  注意这里可能多个值，用逗号隔开
        /// </summary>
        readonly Dictionary<string, string> dicParam = new Dictionary<string, string>();
        public void AddQueryParameter(string paramName, string paramValue)
        {
            // Adding an existing name replaces its earlier value.
            dicParam[paramName] = paramValue;
        }
        /// <summary>
        /// Parameters added through AddQueryParameter are not included. For example, Path "a", Page
        /// "2" and Position "5" give "a&amp;Page=2&amp;Position=5".
        /// </summary>
        public override string ToString()
        {
            return $"{Path}&Page={Page}&Position={Position}";
        }
    }

    /// <summary>
    /// 费用项比对时定位使用的信息；ZbXmItem主标项目
    /// </summary>
    [Serializable]
    public class XmItemLocationInfo : LocationInfo
    {
        public Model.XmItem ZbXmItem { get; set; }

        /// <summary>
        /// The item a location stands for when no compared item matches: its code, name, unit and quantity.
        /// </summary>
        public Model.XmItem BaseCatalog { get; set; }
    }
}
