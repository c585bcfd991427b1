/*
 * Business-logic class that works through an IRationGuide data-access object held in a readonly
 * field.
 */
using RaldaZa.QD2013.Data.Core.Guide.Interface;
using RaldaZa.QD2013.Data.Core.Guide.Model;

namespace RaldaZa.QD2013.Data.Core.Guide
{
    /// <summary>
    /// 业务逻辑类RationGuide 的摘要说明。
    /// </summary>
    public class RationGuideBll
    {
        private readonly IRationGuide _dal;
    }
}
