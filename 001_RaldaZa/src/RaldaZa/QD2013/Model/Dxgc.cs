using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace RaldaZa.QD2013.Model
{
    [Serializable, Category(BuiltInCategory.OST_GcCategory, ElementType.Dx)]
    public class Dxgc : GcCatalog<Dwgc>
    {
        /// <summary>
        /// Always reports analysis mode 体系3, whatever the project setup.
        /// </summary>
        public override AnalzeElementType GetAnalzeElementType()
        {
            return AnalzeElementType.体系3;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public List<XmItem> CheckContainer { get; set; }
        public Dictionary<string, object> CheckedList { get; set; }

        /// <summary>The estimate (结构估算) of the single project: its amount.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public double JgGs_1
        {
            get { return HJ; }
        }

        /// <summary>How the single project is estimated (按单位估算 unless set).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public JgGsType JgGsType { get; set; }

        /// <summary>节点名称</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string NodeName { get { return Name; } set { Name = value; } }
        /// <summary>模板位置</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string LocationId { get; set; }
    }
}
