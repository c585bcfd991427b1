using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// 清单综合单价反算窗体的取值：费用元素的文本或输入框的值为数；空或不是数的为 0
    /// </summary>
    public static class Calc
    {
        public static double GetJzfXmlAttributeValue(object value)
        {
            // This method adds no parsing rules of its own.
            return value.ToDouble();
        }
    }
}
