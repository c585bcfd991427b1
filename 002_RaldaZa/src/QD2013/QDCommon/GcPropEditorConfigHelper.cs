/*
 * GcPropEditorConfigHelper is an XmlConfigHelper2 over GcPropEditorConfig objects.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public class GcPropEditorConfigHelper : XmlConfigHelper2<GcPropEditorConfig>
    {
        internal static GcPropEditorConfigHelper instance;
    }
}
