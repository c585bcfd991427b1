using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程数据访问: the rations a project holds.
    /// </summary>
    public interface IDbDao
    {
        /// <summary>
        /// 全部定额子目: the rations under the bills of the project's 分项工程, in order
        /// </summary>
        List<DeItem> GetAllDeItems();
    }

    /// <summary>
    /// 工程数据的公用方法
    /// </summary>
    public static class CommonMethod
    {
        /// <summary>
        /// The data access of the project (none without a project: it reads an empty one).
        /// </summary>
        public static IDbDao CreateDbDao(Document document)
        {
            return new DocumentDbDao(document);
        }

        private class DocumentDbDao : IDbDao
        {
            private readonly Document _document;

            public DocumentDbDao(Document document)
            {
                _document = document;
            }

            public List<DeItem> GetAllDeItems()
            {
                if (_document == null)
                    return new List<DeItem>();
                return _document.Fxgcs.SelectMany(fxgc => fxgc.XmItems.Where(qd => qd != null)).SelectMany(qd => qd.DeItems).ToList();
            }
        }
    }

    /// <summary>
    /// 措施定额子目: a ration of a measure item, whose lines come from its library when it has none
    /// </summary>
    public class CsItem : DeItem
    {
        /// <summary>The price source (价格来源) of the measure item; none unless set.</summary>
        public string RsID { get; set; }
    }
}
