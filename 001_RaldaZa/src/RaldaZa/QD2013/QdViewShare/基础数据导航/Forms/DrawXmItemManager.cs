using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The drawn entries of the document, each with its drawn quantity.
    /// </summary>
    public class DrawXmItemManager
    {
        private readonly Dictionary<DocumentContentItem, DocumentContentItem> _items = new Dictionary<DocumentContentItem, DocumentContentItem>();

        public Dictionary<DocumentContentItem, DocumentContentItem> GetDictionary()
        {
            return _items;
        }
    }
}
