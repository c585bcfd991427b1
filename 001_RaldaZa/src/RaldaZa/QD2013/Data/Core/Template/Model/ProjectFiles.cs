/*
 * Serializable container of ProjectFile items, which XmlSerializer writes as repeated child
 * elements because of XmlElement.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    /// <summary>
    /// ProjectFile 的摘要说明
    /// </summary>
    [Serializable]
    public class ProjectFiles
    {

        private string m_TName;

        [XmlElement]
        public List<ProjectFile> ProjectFile{ get; set; }
    }
}
