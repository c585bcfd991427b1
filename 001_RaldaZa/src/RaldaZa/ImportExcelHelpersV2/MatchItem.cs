/*
 * Represents a match entry of an identifier, with its Match text, Key, Use flag and if-conditions
 * keyed by their key; IsMatch compares text while ignoring whitespace.
 */
using System.Xml.Linq;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// 为达到通用性，excel转FA文件
/// 在项目中为TZJ或者进度款时竖向栏目名称为 清单编码 而此次为 编码
/// 现在通过配制实现 将需调整的栏目名称+value写到配制文件中
/// 转换时替换即可
/// </summary>
namespace RaldaZa.ImportExcelHelpersV2
{
    /// <summary>
    /// 匹配项
    /// 如:单位工程
    /// 单位工程 
    /// </summary>
    public class MatchItem : XeItem
    {
        #region Fields

        #endregion

        #region Properties


        //匹配类型对应的值
        private Dictionary<string, Ifitem> _Ifes;


        public string Key { get; set; }
        public string Match { get; set; }


        //用来控制是否执行
        public bool Use { get; set; }

        /// <summary>属性分类:2 为该列的主属性</summary>
        public int PropertyClassification { get; set; }

        /// <summary>
        /// Filled by LoadElement; the helper's match methods read only the "lx" entry.
        /// </summary>
        public Dictionary<string, Ifitem> Ifes { get { return _Ifes; } }

        #endregion

        #region Construector

        public MatchItem()
        {

        }
        public MatchItem(XElement element)
        {
            LoadElement(element);
        }

        #endregion

        #region Methodds
        public override void LoadElement(XElement element)
        {
            var match = element.Attribute("Match");
            var key = element.Attribute("Key");
            var use = element.Attribute("Use");
            Match = match != null ? match.Value : string.Empty;
            Key = key != null ? key.Value : string.Empty;
            // bool.Parse accepts only true or false in any letter case, so any other Use text
            // throws FormatException; a missing attribute gives false.
            Use = use != null ? bool.Parse(use.Value) : false;
            _Ifes = new Dictionary<string, Ifitem>();
            // Only direct children named if are read.
            var ifs = element.Elements("if");
            foreach (var item in ifs)
            {
                var ifItem = new Ifitem(item);
                _Ifes.Add(ifItem.Key, ifItem);
            }
        }

        public bool IsMatch(string value)
        {
            // An exact match returns at once. Otherwise all whitespace is removed from both sides,
            // so Match "单位 工程" matches "单位工程".
            bool r = Match == value;
            if (!r)
            {
                var s1 = Regex.Replace(value, @"\s", "");//去空格
                var s2 = Regex.Replace(Match, @"\s", "");//去空格
                r = s2 == s1;
            }
            return r;
        }

        #endregion
    }
}
