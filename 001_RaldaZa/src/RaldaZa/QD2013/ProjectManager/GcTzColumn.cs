/*
 * Holds one column's display settings: its name, caption, width, text and column alignment as
 * strings, visibility, and whether it is the default sort column and sorts ascending.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.ProjectManager
{
    public class GcTzColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public string TextAlign { get; set; }
        public string ColumnAlign { get; set; }
        public bool Visible { get; set; }
        public bool IsDefaultSort { get; set; }
        public bool Asc { get; set; }
    }
}
