/*
 * Represents a named identifier whose Match child elements become MatchItem objects keyed by their
 * Match text.
 */
using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// 为达到通用性，excel转FA文件
/// 在项目中为TZJ或者进度款时竖向栏目名称为 清单编码 而此次为 编码
/// 现在通过配制实现 将需调整的栏目名称+value写到配制文件中
/// 转换时替换即可
/// </summary>
namespace RaldaZa.ImportExcelHelpersV2
{ /// <summary>
    /// 标识对象
    /// </summary>
    public class IdentItem : XeItem
    {
        #region Fields
        //匹配项目
        private Dictionary<string, MatchItem> _matches;
        #endregion

        public IdentItem()
        {

        }

        /// <summary>
        /// Calls LoadElement itself, since the base constructor used here does nothing.
        /// </summary>
        public IdentItem(XElement element)
        {
            LoadElement(element);
        }

        #region Properties
        public string Name { get; set; }

        public bool OR { get; set; }

        public Dictionary<string, MatchItem> Matches { get { return _matches; } }

        #endregion

        #region Methods
        public override void LoadElement(XElement element)
        {

            var name = element.Attribute("Name");
            // A missing Name attribute gives an empty string, which then becomes the key in the
            // helper's Idents dictionary.
            Name = name != null ? name.Value : string.Empty;
            _matches = new Dictionary<string, MatchItem>();
            // Only children named Match are kept. Two with the same Match text, or two without one
            // (both keyed by an empty string), throw from Dictionary.Add.
            foreach (var item in element.Elements())
            {
                switch (item.Name.LocalName)
                {
                    case "Match":
                        MatchItem ConditionItem = new MatchItem(item);
                        _matches.Add(ConditionItem.Match, ConditionItem);
                        break;
                }
            }
        }
        #endregion


    }
}
