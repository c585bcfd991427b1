/*
 * Root wrapper for cost template XML: a BeginID attribute plus top-level CostTemplate elements
 * with no list wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    [Serializable]
    public class CostTemplates
    {
        [XmlAttribute]
        public string BeginID { get; set; }

        [XmlElement]
        public List<CostTemplate> CostTemplate;
    }
}
