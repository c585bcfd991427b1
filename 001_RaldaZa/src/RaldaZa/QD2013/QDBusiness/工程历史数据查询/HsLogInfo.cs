using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    // 用于存储换算日志信息
    public  class HsLogInfo
    {
        /// <summary>
        /// Name is the only member here carrying TreeLeafNode. The operator lists HsOprs and
        /// UnHsOprs are held as plain strings, unparsed.
        /// </summary>
        [TreeLeafNode]
        public string Name { get; set; }
        /// <summary>
        /// 换算的Id
        /// </summary>
        public long Ident { get; set; }
        /// <summary>
        /// 换算的日志
        /// </summary>
        public string HsHlData { get; set; }
        /// <summary>
        /// 换算类型
        /// </summary>
        public HsType HsType { get; set; }
        /// <summary>
        /// 换算标识Id
        /// </summary>
        public string HsIdent { get; set; }
        /// <summary>
        /// 换算操作符列表
        /// </summary>
        public string HsOprs { get; set; }
        /// <summary>
        /// 换算的反向操作符列表
        /// </summary>
        public string UnHsOprs { get; set; }

    }
}
