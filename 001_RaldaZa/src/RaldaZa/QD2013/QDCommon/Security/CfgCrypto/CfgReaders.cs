/*
 * Exposes the Xml, Mbk and Wjtz reader providers as static properties, each returning what GHelper
 * gives for the matching provider type.
 */
namespace RaldaZa.QD2013.QDCommon.Security.CfgCrypto
{
    public class CfgReaders
    {
        public static CfgReaderProvider Xml
        {
            get { return GHelper<XmlCfgReaderProvider>.CfgReaderProvider; }
        }

        public static CfgReaderProvider Mbk
        {
            get { return  GHelper<MbkCfgReaderProvider>.CfgReaderProvider; }
        }

        public static CfgReaderProvider Wjtz
        {
            get { return GHelper<WjtzCfgReaderProvider>.CfgReaderProvider; }
        }
    }
}
