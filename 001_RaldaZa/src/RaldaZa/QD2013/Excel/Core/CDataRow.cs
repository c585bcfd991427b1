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

        /// <summary>
        /// The row's n-th cell (its value under "Cell" + n; empty text when it has none).
        /// </summary>
        public CDataCell Cell(int n)
        {
            return new CDataCell { Text = this.GetValue("Cell" + n) ?? "" };
        }

        public CDataCell Cell1 { get { return this.Cell(1); } }
        public CDataCell Cell2 { get { return this.Cell(2); } }
        public CDataCell Cell3 { get { return this.Cell(3); } }
        public CDataCell Cell4 { get { return this.Cell(4); } }
        public CDataCell Cell5 { get { return this.Cell(5); } }
        public CDataCell Cell6 { get { return this.Cell(6); } }
        public CDataCell Cell7 { get { return this.Cell(7); } }
        public CDataCell Cell8 { get { return this.Cell(8); } }
        public CDataCell Cell9 { get { return this.Cell(9); } }
        public CDataCell Cell10 { get { return this.Cell(10); } }
        public CDataCell Cell11 { get { return this.Cell(11); } }
        public CDataCell Cell12 { get { return this.Cell(12); } }
        public CDataCell Cell13 { get { return this.Cell(13); } }
        public CDataCell Cell14 { get { return this.Cell(14); } }
        public CDataCell Cell15 { get { return this.Cell(15); } }
        public CDataCell Cell16 { get { return this.Cell(16); } }
        public CDataCell Cell17 { get { return this.Cell(17); } }
        public CDataCell Cell18 { get { return this.Cell(18); } }
        public CDataCell Cell19 { get { return this.Cell(19); } }
        public CDataCell Cell20 { get { return this.Cell(20); } }
        public CDataCell Cell21 { get { return this.Cell(21); } }
        public CDataCell Cell22 { get { return this.Cell(22); } }
        public CDataCell Cell23 { get { return this.Cell(23); } }
        public CDataCell Cell24 { get { return this.Cell(24); } }
        public CDataCell Cell25 { get { return this.Cell(25); } }
        public CDataCell Cell26 { get { return this.Cell(26); } }
        public CDataCell Cell27 { get { return this.Cell(27); } }
        public CDataCell Cell28 { get { return this.Cell(28); } }

        /// <summary>
        /// 已检测为材料行
        /// </summary>
        public bool IsCheckedMaterial { get; set; }

        /// <summary>
        /// 是否项目行: only Cell28 (the project item's name) filled.
        /// </summary>
        public bool IsCheckExcelXm()
        {
            for (int n = 1; n <= 27; n++)
                if (this.Cell(n).Text != "") return false;
            return this.Cell(28).Text != "";
        }
    }

    /// <summary>
    /// One cell of a data row.
    /// </summary>
    public class CDataCell
    {
        public string Text { get; set; }
    }
}
