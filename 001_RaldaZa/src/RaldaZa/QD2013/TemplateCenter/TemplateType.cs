namespace RaldaZa.QD2013.TemplateCenter
{
    /// <summary>
    /// 模板文件的类别
    /// </summary>
    public enum TemplateType
    {
        /// <summary>
        /// 随程序提供的模板文件
        /// </summary>
        开发文件,

        /// <summary>
        /// 用户自己的模板文件
        /// </summary>
        用户文件
    }
}
