/*
 * Partial helper keeping a layout name, an XML layout root, and a static dictionary of helpers
 * shared by string key.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013
{
    public partial class ViewExpansionLayoutHelper
    {
        private readonly string layoutName;

        private XElement layoutRoot;

        private static readonly Dictionary<string, ViewExpansionLayoutHelper> helpers = new Dictionary<string, ViewExpansionLayoutHelper>();
    }
}
