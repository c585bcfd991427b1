namespace RaldaZa.QD2013
{
    /// <summary>
    /// 基础数据库的种类（BaseLibrary.LibraryType）
    /// </summary>
    public enum LibraryTypeEnum
    {
        None,
        /// <summary>
        /// 自定义清单库
        /// </summary>
        CGCQD,
        GCLGF,
        /// <summary>
        /// 主材库
        /// </summary>
        ZC,
        GCLZLJ
    }
}
