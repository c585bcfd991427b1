/*
 * Defines the parts of a template document as classes for XmlSerializer. Template gathers a DBInfo
 * element and lists of group objects for big templates, project summaries, project files,
 * directory templates, cost ration templates and cost templates. Each group class here pairs a
 * BeginID attribute with a list of item objects, and each item is written as a repeated child
 * element. PropertyTables, SelectTables and FeeConditionTemplates use the same group shape. Every
 * item keeps its values as string attributes, and [Serializable] lets binary formatters copy the
 * classes' fields as well.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard;
using ICSharpCode.SharpZipLib.Zip;
namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    /// <summary>
    /// 费用条件目录
    /// </summary>
    [Serializable]
    public class FeeConditionTemplates
    {
        /// <summary>
        /// XmlElement on a List field writes each FeeConditionTemplate as its own child element
        /// with no wrapping element. Unqualified writes those element names without a namespace
        /// qualification.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<FeeConditionTemplate> FeeConditionTemplate;
        
        /// <summary>
        /// BeginID is held as text, and XmlSerializer neither checks nor converts it, so any caller
        /// that treats it as a number must parse it.
        /// </summary>
        private string beginIDField;
        /// <summary>
        /// beginID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BeginID
        {
            get
            {
                return this.beginIDField;
            }
            set
            {
                this.beginIDField = value;
            }
        }
    }
    
    /// <summary>
    /// 文件节点
    /// </summary>
    [Serializable]
    public class ProjectFile
    {
        /// <summary>
        /// Every ProjectFile value is a string attribute; a null value is left out when the object
        /// is serialized, and a missing attribute reads back as null.
        /// </summary>
        private string idField;
        /// <summary>
        /// ID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <summary>
        /// JDLX and CRTPTINF are written under exactly these names, so renaming either property
        /// changes the XML attribute name and stops existing files from loading into it, unless an
        /// AttributeName keeps the old name.
        /// </summary>
        private string jDLXField;
        /// <summary>
        /// JDLX
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JDLX
        {
            get
            {
                return this.jDLXField;
            }
            set
            {
                this.jDLXField = value;
            }
        }

        /// <summary>
        /// DirExpanded is kept as a string rather than a bool, so any text in the file loads
        /// without error, and callers decide how to read it.
        /// </summary>
        private string dirExpandedField;
        /// <summary>
        /// DirExpanded
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DirExpanded
        {
            get
            {
                return this.dirExpandedField;
            }
            set
            {
                this.dirExpandedField = value;
            }
        }

        private string cRTPTINFField;
        /// <summary>
        /// CRTPTINF
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CRTPTINF
        {
            get
            {
                return this.cRTPTINFField;
            }
            set
            {
                this.cRTPTINFField = value;
            }
        }

        /// <summary>
        /// ParentId refers to another item's ID only by string value; nothing in these classes
        /// checks that such an item exists.
        /// </summary>
        private string parentIdField;
        /// <summary>
        /// ParentId
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ParentId
        {
            get
            {
                return this.parentIdField;
            }
            set
            {
                this.parentIdField = value;
            }
        }

        private string remarkField;
        /// <summary>
        /// Remark
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Remark
        {
            get
            {
                return this.remarkField;
            }
            set
            {
                this.remarkField = value;
            }
        }
    }
    
    /// <summary>
    /// 文件注释模板
    /// </summary>
    [Serializable]
    public class ProjectFiles
    {

        /// <summary>
        /// ProjectFiles has the same group shape as FeeConditionTemplates: BeginID becomes an
        /// attribute of the group element, and each ProjectFile becomes a child element.
        /// </summary>
        private string beginIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<ProjectFile> ProjectFile;
        
        /// <summary>
        /// BeginID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BeginID
        {
            get
            {
                return this.beginIDField;
            }
            set
            {
                this.beginIDField = value;
            }
        }
    }

    /// <summary>
    /// 工程概况节点
    /// </summary>
    [Serializable]
    public class ProjectSummary
    {
        /// <summary>
        /// ProjectSummary is a flat record of string attributes; Var, VarType and Kind are stored
        /// as text with no conversion on load or save.
        /// </summary>
        private string idField;
        /// <summary>
        /// ID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        private string nameField;
        /// <summary>
        /// Name
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        private string aliasField;
        /// <summary>
        /// Alias
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Alias
        {
            get
            {
                return this.aliasField;
            }
            set
            {
                this.aliasField = value;
            }
        }

        private string varField;
        /// <summary>
        /// Var
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Var
        {
            get
            {
                return this.varField;
            }
            set
            {
                this.varField = value;
            }
        }

        private string contentField;
        /// <summary>
        /// Content
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Content
        {
            get
            {
                return this.contentField;
            }
            set
            {
                this.contentField = value;
            }
        }

        /// <summary>
        /// SortBM is also text, so ordering by this property alone compares strings, not numbers.
        /// </summary>
        private string sortBMField;
        /// <summary>
        /// SortBM
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SortBM
        {
            get
            {
                return this.sortBMField;
            }
            set
            {
                this.sortBMField = value;
            }
        }

        private string varTypeField;
        /// <summary>
        /// VarType
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VarType
        {
            get
            {
                return this.varTypeField;
            }
            set
            {
                this.varTypeField = value;
            }
        }

        private string kindField;
        /// <summary>
        /// Kind
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Kind
        {
            get
            {
                return this.kindField;
            }
            set
            {
                this.kindField = value;
            }
        }

        private string remarkField;
        /// <summary>
        /// Remark
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Remark
        {
            get
            {
                return this.remarkField;
            }
            set
            {
                this.remarkField = value;
            }
        }
    }
    
    /// <summary>
    /// 工程概况注释模板
    /// </summary>
    [Serializable]
    public class ProjectSummarys
    {

        /// <summary>
        /// ProjectSummarys repeats the group shape, with BeginID as an attribute and each
        /// ProjectSummary as a child element without namespace qualification.
        /// </summary>
        private string beginIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<ProjectSummary> ProjectSummary;
        
        /// <summary>
        /// BeginID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BeginID
        {
            get
            {
                return this.beginIDField;
            }
            set
            {
                this.beginIDField = value;
            }
        }
    }

    /// <summary>
    /// 表格属性节点
    /// </summary>
    [Serializable]
    public class PropertyTable
    {
        
        /// <summary>
        /// PropertyTable declares its backing fields first and its properties after. XmlSerializer
        /// works through the public properties, so moving the fields does not change the XML.
        /// </summary>
        private string idField;

        private string nameField;

        private string varField;

        private string contentField;

        private string propertyTypeField;

        private string nodeIDField;

        private string remarkField;
        
        /// <summary>
        /// ID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        /// <summary>
        /// Name
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// Var
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Var
        {
            get
            {
                return this.varField;
            }
            set
            {
                this.varField = value;
            }
        }
        
        /// <summary>
        /// Content
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Content
        {
            get
            {
                return this.contentField;
            }
            set
            {
                this.contentField = value;
            }
        }
        
        /// <summary>
        /// PropertyType
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PropertyType
        {
            get
            {
                return this.propertyTypeField;
            }
            set
            {
                this.propertyTypeField = value;
            }
        }
        
        /// <summary>
        /// NodeID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NodeID
        {
            get
            {
                return this.nodeIDField;
            }
            set
            {
                this.nodeIDField = value;
            }
        }
        
        /// <summary>
        /// Remark
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Remark
        {
            get
            {
                return this.remarkField;
            }
            set
            {
                this.remarkField = value;
            }
        }
    }
    
    /// <summary>
    /// 表格属性注释模板
    /// </summary>
    [Serializable]
    public class PropertyTables
    {

        /// <summary>
        /// PropertyTables wraps PropertyTable items the same way the other groups wrap theirs, so
        /// code that reads one group's BeginID and list works the same here.
        /// </summary>
        private string beginIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<PropertyTable> PropertyTable;
        
        /// <summary>
        /// BeginID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BeginID
        {
            get
            {
                return this.beginIDField;
            }
            set
            {
                this.beginIDField = value;
            }
        }
    }

    /// <summary>
    /// 选用表格节点
    /// </summary>
    [Serializable]
    public class SelectTable
    {
        
        /// <summary>
        /// SelectTable uses the same layout as PropertyTable: private string fields that are read
        /// and written only through attribute properties of the same name.
        /// </summary>
        private string idField;

        /// <summary>
        /// TplBM, TplType and TplName are separate attributes, and the XML carries no link between
        /// them beyond sharing one element.
        /// </summary>
        private string tplBMField;

        private string tplTypeField;

        private string tplNameField;

        private string nodeIDField;

        private string remarkField;
        
        /// <summary>
        /// ID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        /// <summary>
        /// TplBM
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TplBM
        {
            get
            {
                return this.tplBMField;
            }
            set
            {
                this.tplBMField = value;
            }
        }
        
        /// <summary>
        /// TplType
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TplType
        {
            get
            {
                return this.tplTypeField;
            }
            set
            {
                this.tplTypeField = value;
            }
        }
        
        /// <summary>
        /// TplName
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TplName
        {
            get
            {
                return this.tplNameField;
            }
            set
            {
                this.tplNameField = value;
            }
        }
        
        /// <summary>
        /// NodeID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NodeID
        {
            get
            {
                return this.nodeIDField;
            }
            set
            {
                this.nodeIDField = value;
            }
        }
        
        /// <summary>
        /// Remark
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Remark
        {
            get
            {
                return this.remarkField;
            }
            set
            {
                this.remarkField = value;
            }
        }
    }
    
    /// <summary>
    /// 选用表格注释模板
    /// </summary>
    [Serializable]
    public class SelectTables
    {

        /// <summary>
        /// SelectTables follows the group shape; with no initializer, the SelectTable list stays
        /// null on a new object until it is assigned.
        /// </summary>
        private string beginIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<SelectTable> SelectTable;
        
        /// <summary>
        /// BeginID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BeginID
        {
            get
            {
                return this.beginIDField;
            }
            set
            {
                this.beginIDField = value;
            }
        }
    }

    /// <summary>
    /// 模板
    /// </summary>
    [Serializable]
    public class Template
    {
        /// <summary>
        /// Template has no XmlRoot or XmlType attribute, so it serializes under the element name
        /// Template. DBInfo is its only single nested element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RaldaZa.QD2013.Data.Common.Utils.DBInfo DBInfo;
        /// <summary>
        /// Each list member below writes its items as repeated elements named after the field, such
        /// as one BigTemplates element for each list entry, with no wrapping element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<RaldaZa.QD2013.Data.Core.Template.Model.BigTemplates> BigTemplates;        
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<RaldaZa.QD2013.Data.Core.Template.Model.ProjectSummarys> ProjectSummarys;
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<RaldaZa.QD2013.Data.Core.Template.Model.ProjectFiles> ProjectFiles;
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<RaldaZa.QD2013.Data.Core.Template.Model.DirTemplates> DirTemplates;        
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<RaldaZa.QD2013.Data.Core.Template.Model.CostRationTemplates> CostRationTemplates;
        /// <summary>
        /// CostTemplates is written the same way as the other lists, so the member order in this
        /// class sets the order of the element groups in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<CostTemplates> CostTemplates;
    }
}
