/*
 * An XML-serializable container. [XmlElement] writes each CostTemplate as a direct child element,
 * with no wrapper, and _description starts empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    [Serializable]
    public class CostTemplates
    {
        [XmlElement]
        public List<CostTemplate> CostTemplate;

        private string _description = string.Empty;

        private static CostTemplates _Instance = null;
    }
}
