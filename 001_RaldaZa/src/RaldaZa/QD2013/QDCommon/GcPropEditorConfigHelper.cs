namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程属性编辑器配置辅助类
    /// </summary>
    public class GcPropEditorConfigHelper : XmlConfigHelper2<GcPropEditorConfig>
    {
    }
}
