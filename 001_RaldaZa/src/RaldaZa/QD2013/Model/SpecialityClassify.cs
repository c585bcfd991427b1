using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A speciality of the project (专业): its name and its ration-speciality key.
    /// </summary>
    public class specialityType
    {
        public string Value { get; set; }
        public string Ration { get; set; }
    }

    /// <summary>
    /// A speciality's project categories (工程分类).
    /// </summary>
    public class gcfl
    {
        public GclbItem[] Items { get; set; }
    }

    /// <summary>
    /// A project category: its name and its key.
    /// </summary>
    public class GclbItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A unit type the project holds (has) or not.
    /// </summary>
    public class DwgcTypeItem
    {
        public bool has { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Road and structure features of a unit (道路名称, 桥隧类别, 路面结构).
    /// </summary>
    public class SpecialityStanderFeatureInfo
    {
        public string GlDlmc { get; set; }
        public string TDQId { get; set; }
        public string LQMHLQJGFS { get; set; }
    }

    /// <summary>
    /// A node of the project list (立项工程) and the element it stands for.
    /// </summary>
    public class LjgcNode
    {
        public XElement Element { get; set; }
    }

    public class LjgcTreeNode
    {
        public string Text { get; set; }
        public LjgcNode LjgcNode { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// Which units the project list shows: those of the speciality.
    /// </summary>
    public class DefaultLjgcTreeStrategy
    {
        public DefaultLjgcTreeStrategy(string rationspeciality)
        {
            Rationspeciality = rationspeciality;
        }

        public string Rationspeciality { get; private set; }
    }

    /// <summary>
    /// The project list (立项工程) of a document: its units.
    /// </summary>
    public class LjgcList
    {
        private readonly Document document;

        public LjgcList(Document document)
        {
            this.document = document;
        }

        public List<LjgcTreeNode> GetTree(DefaultLjgcTreeStrategy strategy)
        {
            return document.Dwgcs.Select(d => new LjgcTreeNode { Text = d.MC, LjgcNode = new LjgcNode { Element = d.XElement } }).ToList();
        }
    }

    /// <summary>
    /// The document as the filing forms read it: its basic information (基本信息, Qdgf.Item.Jbxx).
    /// </summary>
    public class QdgfDocument
    {
        public QdgfDocument(Document document)
        {
            Qdgf = new QdgfRoot { Item = new QdgfItem { Jbxx = document.Gcms == null ? null : document.Gcms.Gcgk } };
        }

        public QdgfRoot Qdgf { get; private set; }

        public class QdgfRoot
        {
            public QdgfItem Item { get; set; }
        }

        public class QdgfItem
        {
            public GcKeyValueList<GcgkItem> Jbxx { get; set; }
        }
    }
}
