/*
 * TsLrHelper specializes XmlConfigHelper for TsLrXm items and keeps a private instance.
 */
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model.工具类.特殊利润
{
    public class TsLrHelper : XmlConfigHelper<TsLrXm>
    {
        private static TsLrHelper instance;
    }
}
