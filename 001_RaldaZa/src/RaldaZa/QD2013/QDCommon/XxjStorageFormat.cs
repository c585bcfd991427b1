namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 信息价(材料价格)数据文件的存储格式
    /// </summary>
    public enum XxjStorageFormat
    {
        /// <summary>
        /// 无法识别
        /// </summary>
        None,
        /// <summary>
        /// 二进制(.cxxxj26 / .cxjxtb26)
        /// </summary>
        Bin,
        /// <summary>
        /// SQLite 数据库(.ncxxxj / .ncjxtb)
        /// </summary>
        Sqlite,
        /// <summary>
        /// Access 数据库(.rcjj / .jxtb / .ppj / .cjk)
        /// </summary>
        Access,
        /// <summary>
        /// 以 Zstd 标记开头的压缩文件
        /// </summary>
        Zstd,
    }
}
