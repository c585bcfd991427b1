/*
 * XmlConfigHelper over GljBhItem that also holds the rgBh, clBh and jxBh strings.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public class GljBhConfig : XmlConfigHelper<GljBhItem>
    {
        private string rgBh;
        private string clBh;
        private string jxBh;
        private static GljBhConfig instance;
    }
}
