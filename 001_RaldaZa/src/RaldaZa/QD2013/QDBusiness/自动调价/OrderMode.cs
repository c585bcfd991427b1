/*
 * Enumerates four ordering modes with implicit values 0 to 3.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 要素排序模式
    /// </summary>
    public enum OrderMode
    {
        /// <summary>
        /// First member, value 0, is the default.
        /// </summary>
        只调分项合价降序,
        先元素类型升序再合价降序,
        分项不调先元素类型升序再合价降序,
        分项不调先元素类型升序再合价升序,
    }
}
