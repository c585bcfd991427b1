/*
 * Serializable container of ProjectSummary items, written by XmlSerializer as repeated child
 * elements since the list carries XmlElement.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    /// <summary>
    /// ProjectSummary 的摘要说明
    /// </summary>
    [Serializable]
    public class ProjectSummarys
    {
        private string m_TName;

        [XmlElement]
        public List<ProjectSummary > ProjectSummary{ get; set; }
    }
}
