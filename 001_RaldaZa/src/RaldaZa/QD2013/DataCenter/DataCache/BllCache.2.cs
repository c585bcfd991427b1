using System.Collections.Generic;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    /// <summary>
    /// 该类需要将一系列基数据库读取对象增加缓存
    /// 其基础数据库类型为TBll
    /// 有时也可类似的看为路径和Bll一一对应列表
    /// </summary>
    /// <typeparam name="TBll">数据库的BLL</typeparam>
    public abstract class BllCache<TBll>
    {
        /// <summary>
        /// BLL缓存同步对象
        /// </summary>
        internal static object syncRoot = new object();

        /// <summary>
        /// 生成一个对象，通过数据库的GUID，如果之前有，返回之前的，如果没有，重新创建
        /// </summary>
        protected abstract TBll NewBall(string path);

        /// <summary>
        /// 控件值列表
        /// </summary>
        protected Dictionary<string, TBll> Blls;
    }
}
