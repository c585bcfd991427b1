/*
 * Pairs a category's name and code with two writable slots, Tag and ChildrenData, so one object
 * can carry both what the list shows and the data loaded for it.
 */
namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    public class ListtingCatalog
    {
        private string name;
        private string code;

        /// <summary>
        /// Name and code are stored as given, null included, and have no setters, so only Tag and
        /// ChildrenData can change after construction.
        /// </summary>
        public ListtingCatalog(string name, string code, object tag)
        {
            this.name = name;
            this.code = code;
            Tag = tag;
        }

        public string Name { get { return name; } }

        public string Code { get { return code; } }

        /// <summary>
        /// 类别的标记：类别序号（int）或类别表的行（DataRow）
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 类别下的清单（清单导航首次选中该类别时读入）
        /// </summary>
        public System.Data.DataTable ChildrenData { get; set; }
    }
}
