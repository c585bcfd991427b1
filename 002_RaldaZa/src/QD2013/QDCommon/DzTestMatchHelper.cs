/*
 * DzTestMatchHelper specializes XmlConfigHelper for TestMatchItem entries and has an internal
 * instance.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public class DzTestMatchHelper : XmlConfigHelper<TestMatchItem>
    {
        internal static DzTestMatchHelper instance;
    }
}
