using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 项目编制信息单位: a project unit with its unit works; the overview window writes its area
    /// (jzmj) and count (dtsl) on XElement.
    /// </summary>
    public class Xmbzxsdw
    {
        public List<Dwgc> Dwgcs { get; } = new List<Dwgc>();

        public XElement XElement { get; } = new XElement("Xmbzxsdw");
    }
}
