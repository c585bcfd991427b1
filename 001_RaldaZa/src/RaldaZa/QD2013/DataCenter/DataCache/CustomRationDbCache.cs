using RaldaZa.QD2013.Data.Core.Standard;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    /// <summary>
    /// 用于对定额DLL的静态缓存
    /// 限制了同一时刻只有一个记录可以读取
    /// 上一条被换下的时候就会释放掉上一条
    /// 需要先打开后关闭，用完了就关闭
    /// </summary>
    public class CustomRationDbCache : BllCache<CustomRationBll>
    {
    }
}
