using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 清单编号匹配帮助类
    /// </summary>
    public class QdBhMatchHelper : XmlConfigHelper<QdBmMatchItem>
    {
    }
}
