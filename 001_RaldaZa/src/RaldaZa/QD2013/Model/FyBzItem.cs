/*
 * Holds an XElement and a list of FybzFile entries.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    public class FyBzItem
    {
        private XElement element;
        private List<FybzFile> files;
    }
}
