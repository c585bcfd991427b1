using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The workspace's project seen as XML (xmxx: 项目信息 with the project's name) for the windows that read it so,
    /// and an expression evaluated against the workspace.
    /// </summary>
    public static class DocumentWorkspaceXmlExtensions
    {
        /// <summary> The node the XPath names in the project's XML; null when none </summary>
        public static XElement GetNode(this IDocumentWorkspace workspace, string xpath)
        {
            var document = workspace == null ? null : workspace.Document;
            var xml = new XElement("root",
                new XElement("xmxx",
                    new XElement("项目信息",
                        new XElement("ItemName", "项目信息"),
                        new XElement("MC", document == null ? "" : document.FileShortName ?? ""))));
            return xml.XPathSelectElement(xpath);
        }

        /// <summary> The node as T </summary>
        public static T SelectSingleNode<T>(this XElement node) where T : class
        {
            return node as T;
        }

        /// <summary> The expression's value (a number when it reads as one, else its text) </summary>
        public static object Evaluate(this IDocumentWorkspace workspace, string expression)
        {
            double value;
            return double.TryParse(expression, out value) ? (object)value : expression;
        }
    }
}
