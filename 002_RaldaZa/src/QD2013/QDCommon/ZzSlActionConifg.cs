using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 中证设量策略配置数据访问类
    /// <para>类别：3</para>
    /// <para>封装类型：XmlOptionHelper</para>
    /// <para>     配置文件 : ZcHzOption2.xml</para>
    /// <item>   编辑后数据XmlOption:Save()</item>
    /// <item>   XmlOption:Load()，从xml配置文件重载XmlOption.xml</item>
    /// </summary>
    public class ZzSlActionConifg
    {
        /// <summary>
        /// Single shared strategy configuration, assigned elsewhere.
        /// </summary>
        internal static ZzSlActionConifg _instance;
        /// <summary>
        /// Ordered list of actions; order here is the order they are read back from the
        /// configuration.
        /// </summary>
        private List<ZzslAction> _div_getsl;
    }
}
