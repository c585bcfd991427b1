/*
 * InfoPriceManage holds an InfoPrice object, an info-price directory string and a private
 * instance.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public class InfoPriceManage
    {
        private InfoPrice infoPrice;
        private string infoPriceDir;
        private static InfoPriceManage instance;
    }
}
