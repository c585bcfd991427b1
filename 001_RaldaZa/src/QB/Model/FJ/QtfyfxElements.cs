/*
 * Declares XML-mapped types with no members, so each reads and writes as a bare element, and
 * XmlSerializer skips whatever child elements or attributes the input holds for them. All carry
 * the same attribute set, marking them anonymous XML types in code rather than designer classes,
 * and not COM-visible.
 */
namespace QB.Model.FJ
{
    // Elements of the exchange file that XDGL_QTFYFX and FBFXZB name but nothing reads: only their types stand here.
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SDDEGQZJF
    {
    }

    /// <summary>
    /// Like SDDEGQZJF above, this and the following types carry no XmlRoot; only ZBXM at the end
    /// does.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class YCJKXTZLF
    {
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FBRJCF
    {
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GCZYCBPWF
    {
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ZTSNF
    {
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class QTBT
    {
    }

    /// <summary>
    /// The XmlRoot fixes the element name ZBXM and the empty namespace when this type is serialized
    /// on its own as a document root.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ZBXM", Namespace="", IsNullable=false)]
    public class ZBXM
    {
    }
}
