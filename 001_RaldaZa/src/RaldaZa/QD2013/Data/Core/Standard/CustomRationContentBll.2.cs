/*
 * Business-logic class for custom ration content, backed by an IRationContent object in a readonly
 * field.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 业务逻辑类RationContent 的摘要说明。
    /// </summary>
    public class CustomRationContentBll
    {
        private readonly IRationContent _dal;
    }
}
