/*
 * Root wrapper for directory template XML: a BeginID attribute and top-level DirTemplate elements
 * with no wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    [Serializable]
    public class DirTemplates
    {
        [XmlAttribute]
        public string BeginID { get; set; }

        [XmlElement]
        public List<DirTemplate> DirTemplate;
    }
}
