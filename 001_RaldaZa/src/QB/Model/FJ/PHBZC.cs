namespace QB.Model.FJ
{
    /// <summary>配合比组成: a mix-ratio component row (PHBZC).</summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class PHBZC
    {
    }
}
