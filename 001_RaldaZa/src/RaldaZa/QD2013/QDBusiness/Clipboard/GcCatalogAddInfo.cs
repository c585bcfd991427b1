/*
 * AddInfoBase carries the id of the source document and round-trips through text via
 * ServerConfig.DBProvider: ToString serializes it, and ReadFrom<T> parses the text back into the
 * subtype named by T.
 */
using System;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.QDBusiness.Clipboard
{
    [Serializable]
    public class AddInfoBase
    {
        public static T ReadFrom<T>(string str) where T : AddInfoBase
        {
            // Null input returns null without calling the provider.
            if (str == null) return default(T);
            return ServerConfig.DBProvider.Deserialize<T>(str);
        }

        public override string ToString()
        {
            return ServerConfig.DBProvider.Serialize(this);
        }

        public bool IsCurentDocument()
        {
            // With no workbook open the right side is null, so the result is true only when
            // DocumentId is also null.
            return DocumentId == Global.Workbook?.Document.Id;
        }

        private int? _documentId;
        /// <summary>
        /// 来源哪个文档复制的
        /// </summary>
        public int? DocumentId
        {
            get { return _documentId; }
            set { _documentId = value; }
        }
    }
    [Serializable]
    public class GcCatalogAddInfo : AddInfoBase
    {
      
    }
}
