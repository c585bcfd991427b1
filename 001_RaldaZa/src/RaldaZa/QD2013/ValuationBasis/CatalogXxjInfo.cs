/*
 * A plain data holder: four read-write properties, each storing and returning one private field
 * directly, with no validation, defaults or change notification, so every value stays null until
 * it is set.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.ValuationBasis
{
    public class CatalogXxjInfo
    {
        private string str目次;
        /// <summary>
        /// 询价稿
        /// </summary>
        private string strXxj;
        /// <summary>
        /// 机械台班
        /// </summary>
        private string strJxtb;
        private GcCatalog gcCatalog1;
        public string Mc { set { str目次 = value; } get { return str目次;} }

        public string XxjName { set { strXxj = value; } get { return strXxj; } }
        public string JxtbName { set { strJxtb = value; } get { return strJxtb; }}
        public GcCatalog GcCatalog { set { gcCatalog1 = value; } get { return gcCatalog1; } }
    }
}
