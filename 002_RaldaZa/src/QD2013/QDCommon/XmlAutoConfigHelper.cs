//1.在数据访问层构造函数中，实例化当前类需要从xml文件中读取一级数据
//  配置文件位置。并调用Settings.Load方法，加载设计器配置数据
//3.默认xml的节点名必须为Setting加描述字段.如下
//<MyConfig>
//     <SettingMyConfig/>
//     <SettingMyConfig2/>
//     <SettingMyConfig3/>
//</MyConfig>

//<!--节点描述-->
//<GrandRootElement kType="Setting" kCaption="xml配置文件" >
//    <!--子节点描述-->
//    <ChildRootElement kType="Setting" kCaption="项目演示选项" >    
//        <ChildRootElement_Element Prop1="11" Prop2="22" Prop3="33" kCaption="初始测试" />
//        <ChildRootElement_Element Prop1="aa" Prop2="bb" Prop3="cc" kCaption="第二项测试" />

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 设计器配置自动Xml数据读取方法
    /// 属性名则自动读取配置文件的先代子元素名称为xxxSetting
    ///
    /// <para>2.类型名称必须为xxxSetting的xxx字符和属性名称相同。
    ///         xxxElement子元素名和其中的属性名相同[称为xxxElement]</para>
    /// </summary>
    public abstract class XmlAutoConfigHelper<TConfig> : XConfigHelper2<TConfig> where TConfig : new()
    {
        #region 属性
        /// <summary>
        /// Path of the xml configuration file this helper reads from.
        /// </summary>
        private string _path;

        /// <summary>
        /// This static lock hides nothing in the base class because that field is private; each
        /// generic instantiation has its own.
        /// </summary>
        private static object _locker;

        #endregion
    }
}
