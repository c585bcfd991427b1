/*
 * Holds an InfoPrice object and a path string for InfoPriceManage.
 */
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 信息价管理
    /// </summary>
    public class InfoPriceManage
    {
        private InfoPrice _infoPrice;
        private string _path;
    }
}
