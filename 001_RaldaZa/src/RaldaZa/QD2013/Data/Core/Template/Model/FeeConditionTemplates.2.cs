/*
 * Serializable container whose FeeConditionTemplate items XmlSerializer writes as repeated
 * elements, with no enclosing list element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    [Serializable]
    public class FeeConditionTemplates
    {
        private string m_path;

        [XmlElement]
        public List<FeeConditionTemplate> FeeConditionTemplate { get; set; }

    }
}
