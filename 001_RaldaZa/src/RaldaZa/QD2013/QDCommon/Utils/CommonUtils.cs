/*
 * Small shared utilities: console-line clearing, a table-driven CRC-32 over bytes or over a
 * string's UTF-16 bytes, and ElementFinder, which indexes elements by a text code. ElementFinder
 * keeps two independent indexes. One is keyed by a normalized code in which digits, Latin letters,
 * whitespace and common punctuation all become '#'; AddItem, RemoveItem, FinItem and ExistItem use
 * it. The other is keyed by exact material codes; it is filled by the items constructor or
 * AddElementToHashCodeDic and read by FinElementByHashCode. Clear empties both.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace RaldaZa.QD2013.QDCommon.Utils
{
    public static class ConsoleUtils
    {
        public static void ClearCurrentConsoleLine(int line)
        {
            // Moves to column zero of the given row and writes a full window width of spaces,
            // leaving the cursor where that write ended.
            Console.SetCursorPosition(0, line);
            Console.Write(new string(' ', Console.WindowWidth));
        }
        public static void ClearCurrentConsoleLine()
        {
            // Blanks the line the cursor is on, then returns the cursor to column zero of that
            // same line.
            var currentLine = Console.CursorTop;
            Console.SetCursorPosition(0, Console.CursorTop);
            Console.Write(new string(' ', Console.WindowWidth));
            Console.SetCursorPosition(0, currentLine);
        }
    }

    /// <summary>
    /// CRC 32 算法
    /// </summary>
    public class CRC32
    {
        private static uint[] crcTable;

        public static uint GetCRC32(byte[] bytes)
        {
            //生成CRC码表
            uint auxdata;
            // The 256-entry table is rebuilt into the static field on every call. Each entry is
            // its index shifted right eight times, xored with the constant whenever the bit
            // shifted out is 1.
            crcTable = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                auxdata = i;
                for (int j = 0; j < 8; j++)
                {
                    if ((auxdata & 1) == 1)
                    {
                        auxdata = (auxdata >> 1) ^ 0xEDB88320;
                    }
                    else
                    {
                        auxdata >>= 1;
                    }
                }
                crcTable[i] = auxdata;
            }

            // The running value starts as all ones. Each byte picks a table entry by xor with the
            // value's low byte, and the result is complemented at the end.
            uint value = 0xffffffff;
            int len = bytes.Length;

            for (int i = 0; i < len; i++)
            {
                value = (value >> 8) ^ crcTable[(value & 0xFF) ^ bytes[i]];
            }
            return value ^ 0xffffffff;
        }

        public static uint GetCRC32(string str)
        {
            // Hashes the UTF-16 little-endian bytes of the string, so the result differs from a
            // CRC over the UTF-8 bytes of the same text.
            return GetCRC32(System.Text.Encoding.Unicode.GetBytes(str));
        }
    }

    /// <summary>
    /// Elements are stored under a string code from _hashFunc; a later add with an equal code
    /// replaces the earlier element in either index.
    /// </summary>
    public class ElementFinder<TElement> : IElementFinder<TElement>
    {
        readonly Func<TElement, string> _hashFunc = null;

        readonly Dictionary<string, TElement> _cache = new Dictionary<string, TElement>();

        /// <summary>
        /// A finder keyed by each element's text (ToString).
        /// </summary>
        public ElementFinder()
            : this(element => Convert.ToString(element))
        {
        }

        public ElementFinder(Func<TElement, string> hashFunc)
        {
            // A null hashFunc is refused here, and every constructor passes through this one, so
            // _hashFunc is always set.
            if (hashFunc == null)
            {
                throw new Exception("编码函数不允许为空");
            }

            _hashFunc = hashFunc;
        }

        // Exact codes (no Replace) of the elements, for finders built over material codes.
        readonly Dictionary<string, TElement> _hashCodeDic = new Dictionary<string, TElement>();

        /// <summary>
        /// Set only by the items constructor; FinElementByHashCode calls it, so that lookup needs a
        /// finder built that way.
        /// </summary>
        readonly Func<ClItem, string> _clHashFunc = null;

        /// <summary>
        /// A finder over elements that stand for materials: clHashFunc gives a material's code and
        /// clItemOf the material of an element. The given items are indexed by that code at once.
        /// </summary>
        public ElementFinder(IEnumerable<TElement> items, Func<ClItem, string> clHashFunc, Func<TElement, ClItem> clItemOf)
            : this(element => clHashFunc(clItemOf(element)))
        {
            // The composed code clHashFunc(clItemOf(element)) serves both as _hashFunc and as the
            // exact key of each given item; _cache stays empty until AddItem is called.
            _clHashFunc = clHashFunc;
            foreach (var item in items)
            {
                AddElementToHashCodeDic(item, _hashFunc(item));
            }
        }

        /// <summary>
        /// Indexes the element under the exact code given; a later element with the same code
        /// takes its place.
        /// </summary>
        public void AddElementToHashCodeDic(TElement element, string hashCode)
        {
            _hashCodeDic[hashCode] = element;
        }

        /// <summary>
        /// The element indexed under the code of the material, or the default when none is.
        /// </summary>
        public TElement FinElementByHashCode(ClItem clInfo)
        {
            TElement element;
            return _hashCodeDic.TryGetValue(_clHashFunc(clInfo), out element) ? element : default(TElement);
        }

        public void AddItem(IEnumerable<TElement> clItems)
        {
            foreach (var item in clItems)
            {
                this.AddItem(item);
            }
        }

        public virtual void AddItem(TElement clItem)
        {
            var hashCode = this._hashFunc(clItem);

            // Keys are normalized, so codes that differ only in digits or letters collide. "钢筋12"
            // and "钢筋16" both become "钢筋##", and the later element wins.
            _cache[Replace(hashCode)] = clItem;
        }

        public void RemoveItem(TElement clItem, string hashcode = "")
        {
            // A blank code means the element's own code is used; either way the code is normalized
            // before removal.
            if (string.IsNullOrWhiteSpace(hashcode))
            {
                hashcode = this._hashFunc(clItem);
            }

            _cache.Remove(Replace(hashcode));
        }

        public virtual void Clear()
        {
            this._cache.Clear();
            this._hashCodeDic.Clear();
        }

        public TElement FinItem(string hashcode)
        {
            // A prefix match on normalized keys that returns the first hit in dictionary
            // enumeration order, or the default when no key starts with the normalized code; an
            // empty hashcode matches any key.
            return (from p in this._cache where p.Key.StartsWith(Replace(hashcode)) select p.Value).FirstOrDefault();
        }

        public bool ExistItem(string hashcode)
        {
            return this._cache.ContainsKey(Replace(hashcode));
        }

        /// <summary>
        /// 根据清单从中查找对象
        /// </summary>
        /// <param name="clInfo"></param>
        /// <returns></returns>
        public TElement FinItem(IBaseReadClInfo clInfo)
        {
            var MC = Replace(clInfo.MC);
            var GG = Replace(clInfo.GG);
            var DW = Replace(clInfo.DW);
            var Lb = Replace(clInfo.LB);

            // The key is name, category, spec and unit, each normalized and then concatenated in
            // that order without separators.
            var hashKeyCode = ElementFinder<TElement>.GetMcDwGgCode(MC, GG, DW, Lb);

            var keys = from p in _cache.Keys where p.StartsWith(hashKeyCode) select p;

            // Only a single key with that prefix counts; no key, or several keys, give the
            // default.
            if (keys.Count() == 1)
            {
                return this._cache[keys.First()];
            }

            return default(TElement);
        }

        private string Replace(string input)
        {
            // Each digit, Latin letter of either case, whitespace character and listed punctuation
            // mark becomes one '#', so the length is kept; Chinese characters and other symbols
            // stay as they are.
            return Regex.Replace(input, @"[0-9a-z\s*×+－*－=%％牳\-+.()，,/′ ():\\'’]", "#", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 组合名称、类别、规格和单位作为编码
        /// </summary>
        /// <param name="mc"></param>
        /// <param name="gg"></param>
        /// <param name="dw"></param>
        /// <param name="lb"></param>
        /// <returns></returns>
        public static string GetMcDwGgCode(string mc, string gg, string dw, string lb)
        {
            return mc + lb + gg + dw;
        }

        private float GetLikenessValue(string str1, string str2)
        {
            if (string.IsNullOrWhiteSpace(str1) || string.IsNullOrWhiteSpace(str2))
            {
                return 0;
            }

            str1 = str1.Replace(";", "").Replace(" ", "").Replace("\"", "");
            str2 = str2.Replace(";", "").Replace(" ", "").Replace("\"", "");

            if (float.TryParse(str1, out var r1) && float.TryParse(str2, out var r2))
            {
                return r1 == r2 ? 1 : 0;
            }

            return (float)ZjCommonUtils.LevenshteinDistancePercent(str1, str2);
        }
    }
}
