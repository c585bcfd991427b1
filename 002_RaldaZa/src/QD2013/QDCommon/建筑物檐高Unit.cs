using System.Collections.Generic; 
 namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 建筑物檐高清单说明设置
    /// </summary>
    public static class 建筑物檐高Unit
    {
        /// <summary>
        /// Guards one-time loading of the description items; set it only after the list is filled.
        /// </summary>
        static bool _isInited;
        /// <summary>
        /// 说明项集合
        /// </summary>
        static List<Jzwyg> _说明项集合;
   }
}
