/*
 * Gives field names of HLItem as strings through a fixed chain: the single InformationEntity, then
 * HLData, then Fields. The SetFieldValue extension passes fieldName and value on to
 * Element.SetPropertyValue and returns what that call returns.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.消耗量.Actions
{
    /// <summary>
    /// 数据实体的字段名
    /// </summary>
    public class InformationEntity
    {
        /// <summary>
        /// Created once when the class is first used. CreateInstance always hands out this same
        /// object.
        /// </summary>
        private static readonly InformationEntity instance = new InformationEntity();

        private readonly HLDataEntity hlData = new HLDataEntity();

        public static InformationEntity CreateInstance()
        {
            return instance;
        }

        /// <summary>
        /// 工料机(HLItem)的字段
        /// </summary>
        public HLDataEntity HLData
        {
            get { return this.hlData; }
        }
    }

    public class HLDataEntity
    {
        private readonly HLDataFields fields = new HLDataFields();

        public HLDataFields Fields
        {
            get { return this.fields; }
        }
    }

    /// <summary>
    /// HLItem 的属性名
    /// </summary>
    public class HLDataFields
    {
        /// <summary>
        /// Each getter returns a literal equal to its own name. These strings are used as property
        /// names of HLItem, so they must follow any rename.
        /// </summary>
        public string BH { get { return "BH"; } }
        public string GCLB { get { return "GCLB"; } }
        public string LB { get { return "LB"; } }
    }

    public static class ElementFieldExtensions
    {
        /// <summary>
        /// 把文字值写入元素名为 fieldName 的属性(转为属性的类型)
        /// </summary>
        public static bool SetFieldValue(this Element element, string fieldName, string value, bool isMemento, bool isNotify)
        {
            return element.SetPropertyValue(fieldName, value);
        }
    }
}
