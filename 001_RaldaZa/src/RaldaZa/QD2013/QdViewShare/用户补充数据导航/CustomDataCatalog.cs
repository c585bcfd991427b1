/*
 * Plain catalog entry whose six public properties are all strings, ids and row number included,
 * plus two private int fields.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    public class CustomDataCatalog
    {
        private int _listtingPosition;
        private int _materialItemIndex;

        public string Id { get; set; }
        public string Name { get; set; }
        public string RichContent { get; set; }
        public string RowNumber { get; set; }
        public string Type { get; set; }
        public string ParentId { get; set; }
    }
}
