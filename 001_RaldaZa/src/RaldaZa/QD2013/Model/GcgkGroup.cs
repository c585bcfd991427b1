using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A group of 工程概况 as the overview window (GkInfoFrm) reads it: an element with Caption, Name,
    /// Id ("/Name") and Sfch, holding one element of the same Name with a Variable (Caption, Name,
    /// Value) per item.
    /// </summary>
    public class GcgkGroup
    {
        public GcgkGroup(string caption, string name, string sfch, IEnumerable<XElement> variables)
        {
            Caption = caption;
            Name = name;
            Sfch = sfch;
            XElement = new XElement("Group", new XAttribute("Caption", caption), new XAttribute("Name", name), new XAttribute("Id", "/" + name), new XAttribute("Sfch", sfch),
                new XElement("Items", new XAttribute("Caption", caption), new XAttribute("Name", name), variables.ToArray()));
        }

        /// <summary> 标题 </summary>
        public string Caption { get; private set; }

        /// <summary> 名称 (the Id's segment) </summary>
        public string Name { get; private set; }

        /// <summary> 是否出现: who sees the group (FeatureManager.Idx.GcgkItem_Sfch_*) </summary>
        public string Sfch { get; private set; }

        public XElement XElement { get; private set; }

        /// <summary> One item of a group. </summary>
        public static XElement Variable(string caption, string name, string value)
        {
            return new XElement("Variable", new XAttribute("Caption", caption ?? ""), new XAttribute("Name", name ?? ""), new XAttribute("Value", value ?? ""));
        }
    }
}
