namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 应用程序设计器配置辅助类
    /// <para>功能：<item>1.封装设计器可配置数据/Settings.Instance</item></para>
    /// <item>2.静态数据/Settings_Type_Static : 载入-&gt;程序运行环境/设计器界面设置</item>
    /// <item>  动态数据/Settings_Type_Dynamic : 载入-&gt;临时文件</item>
    /// <item>3.定制化参数调整数据/Settings_Type_Custom : 载入-&gt;临时文件</item>
    /// <item>   4.可转换为数据集XConfig_DataSet_String/XConfig_DataSet_Numeric</item>
    /// </summary>
    public abstract partial class XmlConfigHelper<T> :XConfigHelper<T>
    {
        /// <summary>
        /// Path of the xml file loaded into the configuration.
        /// </summary>
        private string _path;

        /// <summary>
        /// Static lock shared by all instances of one closed XmlConfigHelper of T.
        /// </summary>
        private static object _locker;

        /// <summary>
        /// 解析XLement元素
        /// </summary>
        /// <param name="element"></param>
        public abstract void Load(System.Xml.Linq.XElement element);
    }
}
