namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程数据文件：工程文件夹中的工程数据库
    /// </summary>
    public static class 工程文件扩展名
    {
        /// <summary>
        /// 工程数据库文件的扩展名
        /// </summary>
        public const string DbExt = ".db";

        /// <summary>
        /// 工程文件夹中工程数据库的文件名
        /// </summary>
        public const string DbName = "project" + DbExt;
    }
}
