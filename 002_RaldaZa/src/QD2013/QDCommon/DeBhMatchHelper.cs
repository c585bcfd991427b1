/*
 * DeBhMatchHelper is an XmlConfigHelper of DeBmMatchItem with an internal static instance.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public class DeBhMatchHelper : XmlConfigHelper<DeBmMatchItem>
    {
        internal static DeBhMatchHelper instance;
    }
}
