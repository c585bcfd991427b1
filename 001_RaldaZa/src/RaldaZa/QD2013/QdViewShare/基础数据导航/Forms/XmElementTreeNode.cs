using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A tree node for an element of the project: its kind and code.
    /// </summary>
    public class XmElementTreeNode : XmTreeNode
    {
        public XmElementType XmType { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }
    }
}
