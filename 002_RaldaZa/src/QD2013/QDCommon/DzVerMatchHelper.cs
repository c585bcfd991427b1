/*
 * DzVerMatchHelper specializes XmlConfigHelper for VerMatchItem entries and has a private
 * instance.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public class DzVerMatchHelper : XmlConfigHelper<VerMatchItem>
    {
        private static DzVerMatchHelper instance;
    }
}
