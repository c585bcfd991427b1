using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Excel.Core
{
    /// <summary>
    /// 数据表行
    /// </summary>
    public class CDataRow
    {
        /// <summary>
        /// 标识
        /// </summary>
        public string Ident { get; set; }
        /// <summary>
        /// 二级标识
        /// </summary>
        public string Ident2 { get; set; }
        /// <summary>
        /// 编码网组
        /// </summary>
        public Guid BmGroup { get; set; }
        /// <summary>
        /// 值映射
        /// </summary>
        public Dictionary<string, string> Values { get; set;}

        public object objectItem { get; set; }

        /// <summary>
        /// 构造数据表行
        /// </summary>
        public CDataRow()
        {
            Values = new Dictionary<string, string>();
        }

        /// <summary>
        /// 获取指定数据值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetValue(string name)
        {
            if (this.Values.ContainsKey(name))
            {
                return this.Values[name];
            }

            return null;
        }

        /// <summary>
        /// 获取所有数据值
        /// </summary>
        /// <returns></returns>
        public string GetAllValues()
        {
            // Pairs are joined in dictionary enumeration order. Two rows give equal strings only
            // when they added the same keys, in the same order, with equal values.
            List<string> sList = new List<string>();
            foreach (var item in this.Values)
            {
                sList.Add("\"" + item.Key + "\":\"" + item.Value + "\"");
            }

            return "{" + string.Join(",", sList) + "}";
        }

        /// <summary>
        /// 添加数据值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void AddValue(string name, string value)
        {
            this.Values[name] = value;
        }

        /// <summary>
        /// 数据匹配算法
        /// </summary>
        /// <param name="_cdb"></param>
        /// <returns></returns>
        public bool MatchValues(CDataRow _cdb)
        {
            // A row without an ident never matches.
            if (!this.Ident.HasContent())
            {
                return false;
            }
            if (this.Values.ContainsKey("Code") && this.Values.ContainsKey("Name"))
            {
                var thisCode = this.GetValue("Code").TrimNull();
                var thisName = this.GetValue("Name").TrimNull();
                var thisNameStr = this.GetAllValues();
                // With Code and Name both present, a non-empty Code must equal the other row's
                // Code. A non-empty Name then decides, matching on an equal Name or on identical
                // full value strings.
                if (thisCode != "")
                {
                    if (thisCode != _cdb.GetValue("Code").TrimNull())
                    {
                        return false;
                    }
                }
                // An empty Name falls through to the Code-only check below.
                if (thisName != "")
                {
                    return (thisName == _cdb.GetValue("Name").TrimNull()) || (thisNameStr == _cdb.GetAllValues());
                }
            }
            if (this.Values.ContainsKey("Code"))
            {
                var thisCode = this.GetValue("Code").TrimNull();
                if (thisCode != "")
                {
                    return thisCode == _cdb.GetValue("Code").TrimNull();
                }
            }
            // Without a usable Code, rows with Name and DingE match only when every value is
            // identical. All other rows never match.
            if (this.Values.ContainsKey("Name") && this.Values.ContainsKey("DingE"))
            {
                return (this.GetAllValues() == _cdb.GetAllValues());
            }
            return false;
        }

        /// <summary>
        /// The row this row is matched to (a summary row's material, a material's summary row); null
        /// while unmatched.
        /// </summary>
        public CDataRow RefRow { get; set; }

        /// <summary>
        /// 编码: the row's Code value.
        /// </summary>
        public string BH
        {
            get { return GetValue("Code"); }
        }

        /// <summary>
        /// The file (sheet) the row was read from.
        /// </summary>
        public string FileName_Row { get; set; }

        /// <summary>
        /// A value by name (null when the row has none); setting adds or replaces it.
        /// </summary>
        public string this[string name]
        {
            get { return GetValue(name); }
            set { this.Values[name] = value; }
        }

        /// <summary>
        /// The row's name and value pairs.
        /// </summary>
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return this.Values.GetEnumerator();
        }

        /// <summary>
        /// The row's values, in the order they were added.
        /// </summary>
        public IEnumerable<string> ValueCollection
        {
            get { return this.Values.Values; }
        }

        /// <summary>
        /// 序号（“序号”列的值）
        /// </summary>
        public string SerialNum
        {
            get { return GetValue("序号"); }
        }
    }
}
