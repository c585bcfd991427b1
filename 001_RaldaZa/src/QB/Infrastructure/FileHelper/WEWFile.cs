using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace QB.Infrastructure.FileHelper
{
    /// <summary>
    /// A template file (.wen): an XML document whose Table elements are the template's tables,
    /// each with its variables (Variable elements: name attribute, the value as text).
    /// </summary>
    public class WEWFile
    {
        private readonly string _path;

        public WEWFile(string path)
        {
            _path = path;
        }

        public string FilePath { get { return _path; } }

        /// <summary>
        /// The document read by Load.
        /// </summary>
        public XDocument Document { get; private set; }

        /// <summary>
        /// The document's variables by name (the first of a repeated name), read by LoadVariables.
        /// </summary>
        public Dictionary<string, string> Variables { get; } = new Dictionary<string, string>();

        public void Load()
        {
            Document = XDocument.Load(_path);
        }

        public void LoadVariables()
        {
            if (Document == null) Load();
            Variables.Clear();
            foreach (var v in Document.Descendants("Variable"))
            {
                string name = v.Attribute("name")?.Value;
                if (!string.IsNullOrEmpty(name) && !Variables.ContainsKey(name))
                {
                    Variables.Add(name, v.Value);
                }
            }
        }
    }
}

namespace QB.Infrastructure
{
    public static class TemplateXmlExtensions
    {
        /// <summary>
        /// The element's own variable of that name (a Variable child whose name attribute is it), or null.
        /// </summary>
        public static XElement Variable(this XElement element, string name)
        {
            return element.Elements("Variable").FirstOrDefault(v => (string)v.Attribute("name") == name);
        }
    }
}
