/*
 * Business-logic class whose readonly _dal reaches work-content data through the IWorkContents
 * interface.
 */
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 业务逻辑类WorkContents 的摘要说明。
    /// </summary>
    public class WorkContentsBll
    {
        private readonly IWorkContents _dal;
    }
}
