/*
 * Represents one conversion rule read from XML: its attributes give the caption, type, description
 * and match, and every Field element beneath it becomes a FieldItem. GetMathed finds the field
 * whose comma-separated caption list contains a given column caption.
 */
using System.Xml.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 为达到通用性，excel转FA文件
/// 在项目中为TZJ或者进度款时竖向栏目名称为 清单编码 而此次为 编码
/// 现在通过配制实现 将需调整的栏目名称+value写到配制文件中
/// 转换时替换即可
/// </summary>
namespace RaldaZa.ImportExcelHelpersV2
{
    /// <summary>
    /// 转换规则主体
    /// </summary>
    public class FaItem : XeItem
    {
        #region Fields
        private List<FieldItem> _fields;
        #endregion

        #region Properties

        /// <summary>
        /// 栏目名称
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// 工程量/投标清单项目表/投标报价明细表
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 分部分项清单/措施项目清单（或不填）/其他项目清单/专业工程暂估价及结算价表/总价措施项目清单数据给NID_ZJCS_XMFBFX）
        /// </summary>
        public string Match { get; set; }
        /// <summary>
        /// 具体栏目属性列表
        /// </summary>
        public List<FieldItem> Fields { get { return _fields; } }
        #endregion

        #region Constractors
        /// <summary>
        /// The base constructor runs LoadElement first, so the attributes are set before the
        /// fields. Descendants collects Field elements at any depth, not only direct children.
        /// </summary>
        public FaItem(XElement element)
            : base(element)
        {
            _fields = new List<FieldItem>();
            foreach (var item in element.Descendants("Field"))
            {
                FieldItem FieldItem = new FieldItem(item);
                _fields.Add(FieldItem);
            }
        }

        public override void LoadElement(XElement element)
        {
            // Attribute names are case-sensitive: the caption comes from lowercase "caption", and
            // the others from capitalised names.
            Caption = AttribAsString(element, "caption");
            Type = AttribAsString(element, "Type");
            Desc = AttribAsString(element, "Desc");
            Match = AttribAsString(element, "Match");
        }

        public FieldItem GetMathed(string caption)
        {
            // Each field's Caption lists alternative names separated by commas, so a field with
            // Caption "编码,清单编码" matches "清单编码". The first matching field in document order wins,
            // and every field needs a Caption because Split is called on it.
            var fields = _fields.Select(q => new { Caption = q.Caption.Split(','), FielItem = q });
            return fields.Where(a => a.Caption.Any(q => q == caption)).Select(a => a.FielItem).FirstOrDefault();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Missing or blank attributes give null; other values are trimmed.
        /// </summary>
        public string AttribAsString(XElement element, string name)
        {
            var attr = element.Attribute(name);
            if (attr == null)
            {
                return null;
            }
            var str = attr.Value;
            if (str == null || string.IsNullOrWhiteSpace(str))
            {
                return null;
            }
            return str.Trim();
        }
        #endregion
    }
}
