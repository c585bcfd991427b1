
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Static conversion utilities, made abstract so it is never instantiated.
    /// </summary>
    public abstract class HsUtils
    {
        /// <summary>
        /// The caption of a logged conversion: the description of its type, then the operation's
        /// attributes as name=value (for example "插入换算 addstr=x").
        /// </summary>
        public static string GetXmlDehsLogCaption(System.Xml.Linq.XElement elOpr, HsType hsType)
        {
            var sb = new System.Text.StringBuilder(RaldaZa.Framework.Extension.EnumExtension.GetDescription(hsType));
            foreach (var attribute in elOpr.Attributes())
            {
                sb.Append(' ').Append(attribute.Name.LocalName).Append('=').Append(attribute.Value);
            }
            return sb.ToString();
        }
    }
}
