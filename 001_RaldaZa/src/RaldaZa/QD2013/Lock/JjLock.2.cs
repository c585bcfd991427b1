using System.Collections.Generic;

namespace RaldaZa.QD2013.Lock
{
    /// <summary>
    /// 人材机独占工具类
    /// </summary>
    public class JjLock
    {
        /// <summary>
        /// 人工独占
        /// </summary>
        private static IDictionary<string, string> _jjLockDic;
 
        /// <summary>
        /// 材料独占
        /// </summary>
        private static IDictionary<string, string> _cllockDic;
    }
}
