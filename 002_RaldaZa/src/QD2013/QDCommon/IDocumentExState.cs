/*
 * Extended project state with a settable 编制类别 and 工程阶段, plus read-only 是否招标阶段 and 是否投标阶段 checks.
 */
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 项目扩展信息
    /// </summary>
    public interface IDocumentExState
    {
        #region 编制类别 综合单价按此编制 取费表按此取费表
        string 编制类别 { get; set; }
        #endregion

        #region 工程阶段 ="概算,预算,结算"
        string 工程阶段 { get; set; }

        bool 是否招标阶段 { get; }

        bool 是否投标阶段 { get; }
        #endregion
    }
}
