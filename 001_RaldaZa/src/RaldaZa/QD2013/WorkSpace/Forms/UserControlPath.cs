using System.Data;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The catalogs (by name) a window's work is limited to: a list to tick them in.
    /// </summary>
    public class UserControlPath : UserControl
    {
        private CheckedListBox lstPath;

        public UserControlPath()
        {
            this.lstPath = new CheckedListBox();
            this.lstPath.CheckOnClick = true;
            this.lstPath.Dock = DockStyle.Fill;
            this.lstPath.Name = "lstPath";
            this.Controls.Add(this.lstPath);
            this.Name = "UserControlPath";
        }

        /// <summary>
        /// The names offered.
        /// </summary>
        public CheckedListBox.ObjectCollection Paths
        {
            get { return this.lstPath.Items; }
        }

        /// <summary>
        /// The ticked names, one row each (column Path).
        /// </summary>
        public DataTable GetPathDataTable()
        {
            var table = new DataTable("Path");
            table.Columns.Add("Path");
            foreach (object item in this.lstPath.CheckedItems)
                table.Rows.Add(item.ToString());
            return table;
        }
    }
}
