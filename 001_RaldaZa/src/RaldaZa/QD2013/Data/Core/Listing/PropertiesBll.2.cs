/*
 * Business-logic class whose readonly _dal reaches property data through IProperties.
 */
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 业务逻辑类Properties 的摘要说明。
    /// </summary>
    public class PropertiesBll
    {
        private readonly IProperties _dal;
    }
}
