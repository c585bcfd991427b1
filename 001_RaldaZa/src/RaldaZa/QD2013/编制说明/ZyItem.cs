using System.Collections.Generic;

namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// Groups the project overview sub-items under one caption. GkXmList stays null until assigned.
    /// </summary>
    public class ZyItem
    {
        private string _caption;
        private List<GkXm> _gkXmList;

        /// <summary>
        /// 工程概况标题
        /// </summary>
        public string Caption { get { return _caption; } set { _caption = value; } }
        /// <summary>
        /// 工程概况子项集合
        /// </summary>
        public List<GkXm> GkXmList { get { return _gkXmList; } set { _gkXmList = value; } }
        /// <summary> 合并标题 </summary>
        public string CaptionMerge { get; set; }
        /// <summary> 值 </summary>
        public string Value { get; set; }
        /// <summary> 名称 </summary>
        public string Name { get; set; }
        /// <summary> 概况引用 </summary>
        public string GcgkRef { get; set; }
    }
}
