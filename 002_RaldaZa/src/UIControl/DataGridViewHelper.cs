/*
 * Helper holding a DataGridView, an XML path that starts empty, an XmlDocument, a static instance,
 * and a nested class with a static sync root.
 */
using System.Windows.Forms;
using System.Xml;

namespace RaldaZa.UIControl
{
    public class DataGridViewHelper
    {
        private DataGridView _dgv;
        private string xml_path = "";
        private XmlDocument _xDoc;
        private static DataGridViewHelper _instance = null;
        private class SingletonCreator
        {
            private static object _syncRoot;
        }
    }
}
