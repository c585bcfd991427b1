/*
 * Models a saved estimation scheme. A ZbGsFaTemplate holds its current name, its procedure
 * consumption settings and a list of ZbGsTemplates. Each ZbGsTemplates is a named, time-stamped
 * group of ZbGsxItem entries that can be walked with foreach. Both classes carry [Serializable]
 * for serializers that require the attribute.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public sealed class ZbGsFaTemplate : CacheFileSyBaseItem
    {
        /// <summary>The working-procedure consumption settings (工序消耗) of the template.</summary>
        public List<ClGxConfig> GxConsumes { get; set; } = new List<ClGxConfig>();

        private string _currentName;
        /// <summary>
        /// 当前名称
        /// </summary>
        public string CurrentName
        {
            get
            {
                return this._currentName;
            }
            set
            {
                this._currentName = value;
            }
        }

        private List<ZbGsTemplates> _zbGsxTemplates;
        /// <summary>
        /// Unlike GxConsumes, which starts as an empty list, this list is null until it is set, so
        /// readers must check it before indexing or counting it.
        /// </summary>
        public List<ZbGsTemplates> ZbGsxTemplates
        {
            get
            {
                return this._zbGsxTemplates;
            }
            set
            {
                this._zbGsxTemplates = value;
            }
        }
    }
	
	[Serializable]
    public class ZbGsTemplates : IEnumerable<ZbGsxItem>
    {
        private List<ZbGsxItem> _zbGsxItems;
        /// <summary>
        /// 暂估项
        /// </summary>
        public List<ZbGsxItem> ZbGsxItems
        {
            get
            {
                return this._zbGsxItems;
            }
            set
            {
                this._zbGsxItems = value;
            }
        }

        private string _templateName;
        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName
        {
            get
            {
                return this._templateName;
            }
            set
            {
                this._templateName = value;
            }
        }

        /// <summary>
        /// Null means no creation time has been recorded; UpdateTime below follows the same rule
        /// for edits.
        /// </summary>
        private Nullable<DateTime> _createTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public Nullable<DateTime> CreateTime
        {
            get
            {
                return this._createTime;
            }
            set
            {
                this._createTime = value;
            }
        }

        private Nullable<DateTime> _updateTime;
        /// <summary>
        /// 编辑时间
        /// </summary>
        public Nullable<DateTime> UpdateTime
        {
            get
            {
                return this._updateTime;
            }
            set
            {
                this._updateTime = value;
            }
        }

        /// <summary>
        /// A null ZbGsxItems yields an empty enumeration rather than a NullReferenceException, so
        /// foreach over a template that has no item list simply does nothing.
        /// </summary>
        public IEnumerator<ZbGsxItem> GetEnumerator()
        {
            return (ZbGsxItems ?? new List<ZbGsxItem>()).GetEnumerator();
        }

        /// <summary>
        /// Routes the non-generic enumerator through the generic one, so both paths get the same
        /// null handling.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
