namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 造价汇总选项设置类
    /// <para>类别：3</para>
    /// <para>封装类型：XmlOptionHelper</para>
    /// <para>     配置文件 : ZcHzOption.xml</para>
    /// <item>   编辑后数据XmlOption:Save()</item>
    /// <item>   XmlOption:Load()，从xml配置文件重载XmlOption.xml</item>
    /// </summary>
    public class ZcHzSetting
    {
        /// <summary>
        /// Single shared settings instance, assigned elsewhere.
        /// </summary>
        internal static ZcHzSetting _instance;
        /// <summary>
        /// Defaults to true, so extended categories are ignored unless the setting turns this off.
        /// </summary>
        private bool _忽略过滤器扩充分类 = true;
    }
}
