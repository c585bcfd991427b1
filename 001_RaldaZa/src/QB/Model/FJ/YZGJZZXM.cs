namespace QB.Model.FJ
{
    /// <summary>组织施工项目: an organised-construction item of the supplied-material lists (YZGJZZXM).</summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class YZGJZZXM
    {
    }
}
