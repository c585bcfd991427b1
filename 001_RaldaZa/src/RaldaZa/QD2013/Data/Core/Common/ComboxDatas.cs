/*
 * Combo-box data root. Because XmlElement is applied to the list, each item is written directly as
 * an unqualified ComboxData element, with no wrapping list element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace RaldaZa.QD2013.Data.Core.Common
{
    [System.Serializable]
    public class ComboxDatas
    {
        private string _current;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, ElementName = "ComboxData")]
        public List<ComboxData> ComboxData;
    }
}
