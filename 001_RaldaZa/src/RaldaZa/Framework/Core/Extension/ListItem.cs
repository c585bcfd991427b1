/*
 * Holds an id and a display name for a selectable option. ToString returns the name, so anything
 * that shows an item through ToString displays Name.
 */
namespace RaldaZa.Framework.Core.Extension
{
    /// <summary>
    /// 定义下拉选项的实体类
    /// </summary>
    public class ListItem
    {
        private string id;
        private string name;

        /// <summary>
        /// No checks are made, so null id or name values are stored as given.
        /// </summary>
        public ListItem(string sid, string sname)
        {
            id = sid;
            name = sname;
        }

        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Returns name unchanged, so a null name makes ToString return null.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
