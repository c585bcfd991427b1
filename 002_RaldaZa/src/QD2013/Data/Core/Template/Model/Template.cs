/*
 * An XML-serializable root that joins one DBInfo element with lists of the template containers.
 * Each [XmlElement] list is written as repeated child elements named after its field, with no
 * wrapper. An empty list therefore writes nothing, and a null field is left out.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    [Serializable]
    public class Template
    {
        [XmlElement]
        public DBInfo DBInfo;

        [XmlElement]
        public List<BigTemplates> BigTemplates;

        [XmlElement]
        public List<ProjectSummarys> ProjectSummarys;

        [XmlElement]
        public List<ProjectFiles> ProjectFiles;

        [XmlElement]
        public List<DirTemplates> DirTemplates;

        [XmlElement]
        public List<CostRationTemplates> CostRationTemplates;

        [XmlElement]
        public List<CostTemplates> CostTemplates;
    }
}
