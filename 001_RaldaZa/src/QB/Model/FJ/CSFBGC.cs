namespace QB.Model.FJ
{
    /// <summary>措施分部工程: a measure section of a unit project (GCZJWJ/DWGC/CSFBGC).</summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class CSFBGC
    {
    }
}
