/*
 * Holds one column's saved layout (name, width, position among visible columns, visibility) as a
 * serializable record with read-write properties and a public parameterless constructor.
 */
using System;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    [Serializable]
    public class ColumnLayoutInfo
    {
        private string name;
        private int width;
        private int visibleIndex;
        private bool visible;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public ColumnLayoutInfo()
        {
        }
    }
}
