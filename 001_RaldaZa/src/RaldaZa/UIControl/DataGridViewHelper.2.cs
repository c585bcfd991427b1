/*
 * Keeps a grid's column layout both as XML text and as a parsed XmlDocument.
 */
using System.Windows.Forms;
using System.Xml;

namespace RaldaZa.UIControl
{
    public partial class DataGridViewHelper
    {
        private DataGridView _grid;
        private string _strXmlLayout;
        private XmlDocument _xmlLayout;

        public string XmlLayout
        {
            get
            {
                // The getter calls UpdateXmlLayout before returning, so it yields the text as that
                // call leaves it.
                UpdateXmlLayout();
                return _strXmlLayout;
            }
            set
            {
                _strXmlLayout = value;
                // Only the empty string clears the parsed document; any other value, null
                // included, takes the parse path.
                if (value == "")
                {
                    if (_xmlLayout == null)
                    {
                        return;
                    }
                    _xmlLayout = null;
                }
                else
                {
                    try
                    {
                        _xmlLayout = new XmlDocument();
                        _xmlLayout.LoadXml(_strXmlLayout);
                    }
                    catch
                    {
                        // Text that fails to parse is dropped: both fields reset to the empty
                        // state, and the exception does not reach the caller.
                        _strXmlLayout = "";
                        _xmlLayout = null;
                    }
                }
            }
        }

        private class LayoutCache
        {
        }
    }
}
