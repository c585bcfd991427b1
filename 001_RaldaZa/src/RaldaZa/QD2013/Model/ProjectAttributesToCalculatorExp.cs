/*
 * Builds name=value expressions from a consumption item's attributes. CalculatorExp keeps pairs in
 * insertion order and replaces a name's value in place without moving it. It stores null values as
 * empty text and joins all pairs with semicolons.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 消耗量的属性写成的表达式（名=值，以分号隔开），如主材的"编码=…;名称=…;规格=…;单位=…"
    /// </summary>
    public static class ProjectAttributesToCalculatorExp
    {
        /// <summary>
        /// 消耗量连同编码的表达式：编码、名称、规格、单位，清单标底时再加单价；带"后缀"（消耗量的规格后缀，规格为空时没有）
        /// </summary>
        public static CalculatorExp ProcendQdXhlWithCode(HLItem item, bool isBd)
        {
            var exp = new CalculatorExp();
            exp.SetExp("编码", item.BH);
            exp.SetExp("名称", item.MC);
            exp.SetExp("规格", item.GG);
            exp.SetExp("单位", item.DW);
            if (isBd)
                exp.SetExp("单价", item.DJ.ToString());
            // With GG "DN20" the text ends "规格=DN20;单位=m;后缀=DN20". With an empty GG, 规格 is still
            // written, empty, and 后缀 is left out.
            if (!string.IsNullOrEmpty(item.GG))
                exp.SetExp("后缀", item.GG);
            return exp;
        }
    }

    /// <summary>
    /// 名=值 的表达式，次序为放入的次序
    /// </summary>
    public class CalculatorExp
    {
        private readonly List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();

        public bool HasExp(string name)
        {
            return _items.Any(p => p.Key == name);
        }

        public void RemoveExp(string name)
        {
            _items.RemoveAll(p => p.Key == name);
        }

        public void SetExp(string name, string value)
        {
            int index = _items.FindIndex(p => p.Key == name);
            var item = new KeyValuePair<string, string>(name, value ?? "");
            if (index < 0)
                _items.Add(item);
            else
                _items[index] = item;
        }

        /// <summary>
        /// 表达式的文字
        /// </summary>
        public string cxString
        {
            // Setting a=1, then b=2, then a=3 gives "a=3;b=2"; an empty expression gives "".
            get { return string.Join(";", _items.Select(p => p.Key + "=" + p.Value)); }
        }
    }
}
