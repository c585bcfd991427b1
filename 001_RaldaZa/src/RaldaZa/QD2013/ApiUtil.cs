using System.Collections;
using System.Windows.Forms;
using System.Xml.Linq;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Small helpers the windows call for XML nodes and list controls.
    /// </summary>
    public static class ApiUtil
    {
        /// <summary> The node as T (null when it is none) </summary>
        public static T SelectSingleNode<T>(XElement node) where T : class
        {
            return DocumentWorkspaceXmlExtensions.SelectSingleNode<T>(node);
        }

        /// <summary>
        /// Shows the items in the list box, each by its member named displayMember; the list box is emptied first.
        /// </summary>
        public static void LoadListBox(ListBox listBox, IList items, string displayMember)
        {
            listBox.BeginUpdate();
            listBox.DataSource = null;
            listBox.Items.Clear();
            listBox.DisplayMember = displayMember;
            if (items != null)
            {
                foreach (var item in items)
                    listBox.Items.Add(item);
            }
            listBox.EndUpdate();
        }
    }
}
