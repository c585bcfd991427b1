/*
 * Holds one row of a quota fee split table: a name matched against rate items, a rate value, a
 * remark and a condition string Tj. It also decides whether the row applies to a project's key
 * values. Both IsMatch overloads parse Tj the same way, but they differ in how a missing key
 * counts and in trimming.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 子表分费表
    /// </summary>
    [Serializable()]
    public class FyDeFyItem : FlBaseItem<FyDeFyList>
    {
        #region 属性       

        /// <summary>
        /// 特
        /// </summary>
        [XmlAttribute()]
        public string Tj { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [XmlAttribute()]
        public string Bz { get; set; }

        /// <summary>
        /// 中文名称 (matched against the rate item's Zwmc)
        /// </summary>
        [XmlAttribute()]
        public string ZWMC { get; set; }

        #endregion

        #region 构造函数

        public FyDeFyItem() { }

        #endregion

        #region 方法         
        /// <summary>
        /// Tj is read as conditions split by ';', each written 'key:v1,v2'. Segments without
        /// exactly one ':' are skipped, and so are conditions with an empty value. A key absent
        /// from gcKeyValues fails the whole match at once, while the first listed value equal to
        /// that key's Value succeeds at once. Example: Tj "A:1,2;B:3" with A=5 and B=3 fails on A
        /// and returns true on B; with A=5 and B missing it returns false. When every segment is
        /// skipped the result is false, not defalut.
        /// </summary>
        public bool IsMatch(IEnumerable<GcKeyValue> gcKeyValues, bool defalut = true)
        {
            if (string.IsNullOrEmpty(Tj))
            {
                return defalut;
            }

            var items = Tj.Split(';');

            foreach (var item in items)
            {
                var arr = item.Split(':');

                if (arr.Length == 2)
                {
                    var name = arr[0];
                    var value = arr[1];

                    if (string.IsNullOrEmpty(value))
                    {
                        continue;
                    }

                    var kv = gcKeyValues.FirstOrDefault(p => p.Name == name);

                    if (kv == null)
                    {
                        return false;
                    }

                    var valueArr = value.Split(',');

                    foreach (var v in valueArr)
                    {
                        if (v == kv.Value)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same Tj format as above, but values are trimmed. A missing key or a value that is not a
        /// GcKeyValue skips that condition instead of failing it.
        /// </summary>
        public bool IsMatch(IKvFinder finder, bool defalut = true)
        {
            if (string.IsNullOrEmpty(Tj))
            {
                return defalut;
            }

            var items = Tj.Split(';');

            foreach (var item in items)
            {
                var arr = item.Split(':');

                if (arr.Length == 2)
                {
                    var name = arr[0];
                    var value = arr[1];

                    if (string.IsNullOrEmpty(value))
                    {
                        continue;
                    }

                    object kv;

                    // Unlike the overload above, an unknown key here only drops this condition. So
                    // Tj "A:1;B:2" with only B=2 known still returns true.
                    if (!finder.FindValue(name, out kv) || kv == null)
                    {
                        continue;
                    }

                    var kvValue = kv as GcKeyValue;

                    if (kvValue == null)
                    {
                        continue;
                    }

                    // Both sides are trimmed but the key name is not. So the condition "A: 1 , 2"
                    // matches a value of " 2".
                    var scheme = kvValue.Value.Trim();

                    var valueArr = value.Split(',');

                    foreach (var v in valueArr)
                    {
                        if (v.Trim() == scheme)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        #endregion

        // Plain values the callers read and write; each keeps the value last set.
        public double FLVALUE { get; set; }
    }

}
