using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The view of the project catalog (工程目录) beside a document workspace's pages.
    /// </summary>
    public class GcCatalogView : UserControl
    {
    }
}
