/*
 * Exposes two settable string properties and two read-only bool flags for document state.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 文档存在状态接口类
    /// </summary>
    public interface IDocumentExState
    {
        string 编制类别 { get; set; }
        string 工程阶段 { get; set; }

        /// <summary>
        /// Get-only, so callers cannot set these flags through the interface.
        /// </summary>
        bool 是否招标阶段 { get; }
        bool 是否投标阶段 { get; }
    }
}
