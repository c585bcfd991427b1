/*
 * Reads area data from an XML file into an XElement root and keeps string-keyed dictionaries of
 * area names and indexes, with a loaded flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class AreaInfoHelper
    {
        private readonly string fileName;
        private XElement root;
        private bool loaded;
        private Dictionary<string, string> areaNames;
        private Dictionary<string, int> areaIndexes;
        internal static AreaInfoHelper instance;
    }
}
