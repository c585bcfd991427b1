using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// 本地智能组价的选项: the part of the open project whose bill items are priced, and what is taken over
    /// from the matching history bill item.
    /// </summary>
    public class LocalCompositionParams
    {
        public ApplySource ApplySource { get; set; } = ApplySource.分项工程;

        public LocalCompositionConfigParam ConfigParam { get; set; } = new LocalCompositionConfigParam();
    }

    /// <summary>
    /// 组价范围: the active catalog level whose bill items are priced, or the whole project.
    /// </summary>
    public enum ApplySource
    {
        分项工程,
        单位工程,
        单项工程,
        建设项目
    }

    public enum ApplyDataType
    {
        应用全部清单项,
        只应用未组价清单项
    }

    public class LocalCompositionConfigParam
    {
        public ApplyDataType ApplyDataType { get; set; } = ApplyDataType.只应用未组价清单项;

        /// <summary>清单定额: the history item's rations are copied.</summary>
        public bool ApplyQddj { get; set; } = true;

        /// <summary>材料价格: the prices of the copied lines are kept.</summary>
        public bool ApplyClf { get; set; } = true;

        public bool ApplyGlf { get; set; } = true;

        public bool ApplyComponent { get; set; }

        public bool ApplyPersonFee { get; set; }

        /// <summary>当前工程清单: the history is the open project's own priced bill items.</summary>
        public bool SourceFromCurrentDocument { get; set; }
    }

    public static class LocalCompositionBoolExtension
    {
        /// <summary>
        /// The first value for a true flag, the second for a false one.
        /// </summary>
        public static T Get<T>(this bool flag, T whenTrue, T whenFalse)
        {
            return flag ? whenTrue : whenFalse;
        }
    }
}
