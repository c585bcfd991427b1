/*
 * Groups the comparison rows of one top-level estimate item for an output page, together with the
 * style class and element ids used to render and link its table. Each property only wraps a field,
 * with no validation or notification.
 */
using System;
using System.Collections.Generic;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 投标函其他数据差异对比结果
    /// </summary>
    [Serializable]
    public class ResultsDataDif
    {
        private int _index;
        private string _gcName;
        /// <summary>
        /// Nothing here creates the list, so it is null until set.
        /// </summary>
        private List<NonCompeteFeeCompareDataModel> _listData;
        private string _divClass;
        /// <summary>
        /// These two backing fields are public, so callers can set them directly as well as through
        /// divIdDif and divIdAll; either way reads the same value.
        /// </summary>
        public string _divIdDif;
        public string _divIdAll;
        private string _tableId;

        /// <summary>
        /// 一级概算序号
        /// </summary>
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// 一级概算名称
        /// </summary>
        public string gcName
        {
            get { return _gcName; }
            set { _gcName = value; }
        }

        /// <summary>
        /// 每条对比信息
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> listData
        {
            get { return _listData; }
            set { _listData = value; }
        }

        /// <summary>
        /// 对比结果是否有差异div样式(无差异为gaugecolor_nomrmal，有差异为gaugecolor_error)
        /// </summary>
        public string divClass
        {
            get { return _divClass; }
            set { _divClass = value; }
        }

        /// <summary>
        /// 标识符，用于拼接差异ID
        /// </summary>
        public string divIdDif
        {
            get { return _divIdDif; }
            set { _divIdDif = value; }
        }

        /// <summary>
        /// 标识符，用于拼接全部ID
        /// </summary>
        public string divIdAll
        {
            get { return _divIdAll; }
            set { _divIdAll = value; }
        }

        /// <summary>
        /// 表格的唯一标识符
        /// </summary>
        public string tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
    }
}
