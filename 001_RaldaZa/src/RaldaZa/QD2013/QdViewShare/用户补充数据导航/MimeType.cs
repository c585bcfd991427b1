namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 导出文件的种类
    /// </summary>
    public enum MimeType
    {
        /// <summary>数据文件（*.data）</summary>
        Data
    }
}
