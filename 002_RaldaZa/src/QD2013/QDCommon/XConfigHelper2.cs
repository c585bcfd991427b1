namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 应用程序设计器配置辅助类
    /// <para>功能：1.封装设计器可配置数据/Settings.Instance</para>
    /// <para>     2.静态数据/Settings_Type_Static : 载入-&gt;程序运行环境/设计器界面设置</para>
    /// <para>       动态数据/Settings_Type_Dynamic : 载入-&gt;临时文件</para>
    /// <para>     3.定制化参数调整数据/Settings_Type_Custom : 载入-&gt;临时文件</para>
    /// <para>     4.可转换为数据集XConfig_DataSet_String/XConfig_DataSet_Numeric</para>
    /// </summary>
    public abstract class XConfigHelper2<TConfig> where TConfig : new()
    {

        #region Instance单例方法部分

        /// <summary>
        /// Lock object for this configuration type; a static field in a generic class is separate
        /// for each closed TConfig.
        /// </summary>
        private static object _locker;

        /// <summary>
        /// 设计器可配置数据访问属性
        /// </summary>
        private TConfig Config;

        #endregion

        /// <summary>
        /// xml加载方法
        /// </summary>
        /// <param name="path"></param>
        public abstract void Load(string path);

    }
}
