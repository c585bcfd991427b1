/*
 * Holds one named configuration entry: its comma-separated list of allowed values, a default value
 * and an order list. ContainValue tests whether a given value is in that list.
 */
using System;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDCommon
{
    public partial class GcTzConfigItem
    {
        private string _Name;
        /// <summary>
        /// Comma-separated values; ContainValue splits on ',' and does not trim the pieces.
        /// </summary>
        private string _ValueList;
        private string _DefaultValue;
        private string _OrderList;
        /// <summary>
        /// 配置名称
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }

            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// 配置列表
        /// </summary>
        public string ValueList
        {
            get
            {
                return _ValueList;
            }

            set
            {
                _ValueList = value;
            }
        }

        /// <summary>
        /// 是否包含某个值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool ContainValue(string value)
        {
            // An empty list makes any value, even null, report false before value is touched.
            // Otherwise a null value throws on Trim.
            if (_ValueList.IsEmpty())
                return false;
            // Only the input is trimmed. With ValueList "a, b", the pieces are "a" and " b", so
            // "b" does not match.
            value = value.Trim();
            foreach (var item in _ValueList.Split(','))
            {
                // Case is ignored under the current culture, so "ABC" matches a list piece "abc".
                if (item == value || item.Equals(value, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 默认值,取值范围以;分隔,可用ValueList为默认值
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return _DefaultValue;
            }

            set
            {
                _DefaultValue = value;
            }
        }

        /// <summary>
        /// 列表数据排列顺序，以逗号分隔
        /// </summary>
        public string OrderList
        {
            get
            {
                return _OrderList;
            }

            set
            {
                _OrderList = value;
            }
        }
    }
}
