using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// <para>功能：<item>1.封装设计器可配置数据/Settings.Instance</item></para>
    /// <item>2.静态数据/Settings_Type_Static : 载入-&gt;程序运行环境/设计器界面设置</item>
    /// <item>  动态数据/Settings_Type_Dynamic : 载入-&gt;临时文件</item>
    /// <item>3.定制化参数调整数据/Settings_Type_Custom : 载入-&gt;临时文件</item>
    /// <item>4.可转换为数据集XConfig_DataSet_String/XConfig_DataSet_Numeric</item>
    /// </summary>
    public abstract partial class XmlConfigHelper2<TConfig> : XConfigHelper2<TConfig> where TConfig : new()
    {
        #region 静态属性
        /// <summary>
        /// 静态访问变量
        /// </summary>
        internal static object _locker;

        #endregion

        #region 属性

        /// <summary>
        /// 设计器可配置数据访问属性
        /// </summary>
        private string _path;

        #endregion

        #region 构造函数

        /// <summary>
        /// 解析XLement元素
        /// </summary>
        /// <param name="element"></param>
        public abstract void Load(XElement element);
        #endregion
    }

}
