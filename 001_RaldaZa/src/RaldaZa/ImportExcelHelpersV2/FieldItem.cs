/*
 * Holds one column setting of a conversion rule, read from the Caption, Match and MatchTitle
 * attributes of a Field element.
 */
using System.Xml.Linq;

/// <summary>
/// 为达到通用性，excel转FA文件
/// 在项目中为TZJ或者进度款时竖向栏目名称为 清单编码 而此次为 编码
/// 现在通过配制实现 将需调整的栏目名称+value写到配制文件中
/// 转换时替换即可
/// </summary>
namespace RaldaZa.ImportExcelHelpersV2

{
    /// <summary>
    /// 栏目参数
    /// </summary>
    public class FieldItem : XeItem
    {
        #region 
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Match { get; set; }
        public string MatchTitle { get; set; }
      
        #endregion

        #region Constractors
        public FieldItem()
        {
            
        }
        /// <summary>
        /// The base constructor calls LoadElement, so the attributes are read without further code
        /// here.
        /// </summary>
        public FieldItem(XElement element):base(element)
        {
          
        }

        #endregion

        #region Methods
        /// <summary>
        /// Missing attributes leave the property null. Values are taken as they are, without
        /// trimming, and Name is not read from XML.
        /// </summary>
        public override void LoadElement(XElement element)
        {
            if (element.Attribute("Caption") != null)
            {
                Caption = element.Attribute("Caption").Value;
            }
            if (element.Attribute("Match") != null)
            {
                Match = element.Attribute("Match").Value;
            }
            if (element.Attribute("MatchTitle") != null)
            {
                MatchTitle = element.Attribute("MatchTitle").Value;
            }
          
        }

        #endregion
    }
}
