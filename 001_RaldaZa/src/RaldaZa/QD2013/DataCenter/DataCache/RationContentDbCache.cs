using RaldaZa.QD2013.Data.Core.Standard;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    /// <summary>
    /// 用于对定额内容DLL的静态缓存
    /// 既可以通过定额ID确定，也可以通过定额项编号和定额ID确定
    /// 某定额ID缓存与某定额项编号内容无关
    /// </summary>
    public class RationContentDbCache : BllCache<RationContentBll>
    {
    }
}
