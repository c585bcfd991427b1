using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The document's text and its content entries by number.
    /// </summary>
    public class DocumentManager
    {
        public string Text { get; set; }

        public Dictionary<string, DocumentContentItem> Content { get; set; }
    }
}
