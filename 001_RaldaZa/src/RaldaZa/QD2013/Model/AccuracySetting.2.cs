/*
 * Holds a project's accuracy settings as a serializable element. The list of accuracy groups is
 * serialized, but the code-to-group lookup Ac and the _initialized flag are marked NonSerialized,
 * so after binary deserialization they come back as null and false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using System.Xml.Serialization;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程精度设置
    /// </summary>
    [Serializable]
    public class AccuracySetting:Element
    {
        private ElementList<AccuracyGroup> _AccuracyGroups;
        /// <summary>
        /// 存储在工程文件设置的精度信息
        /// </summary>
        public ElementList<AccuracyGroup> AccuracyGroups
        {
            get
            {
                return _AccuracyGroups;
            }
            set
            {
                // Replaces the list without touching Ac or _initialized.
                _AccuracyGroups = value;
            }
        }
        /// <summary>
        /// 已定义的工程精度
        /// </summary>
        private ElementList<工程精度.AccuracyModel> _LendefinedAccuracy;
        /// <summary>
        /// 通过工程精度代码搜索获取工程精度的工程精度索引器
        /// </summary>
        [NonSerialized]
        private Dictionary<string, AccuracyGroup> Ac;
        [NonSerialized]
        private bool _initialized;
    }
}
