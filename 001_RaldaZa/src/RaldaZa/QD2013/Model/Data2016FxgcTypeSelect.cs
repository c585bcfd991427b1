namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 2016 分项工程的类型选择；选项里存的是成员名(QdOption.Data2016FxgcTypeSelectPageName)，
    /// Fxgc.GetAnalzeElementType 按它选分析体系
    /// </summary>
    public enum Data2016FxgcTypeSelect
    {
        /// <summary>
        /// BF：Tj 模式下为体系9
        /// </summary>
        BF,
        /// <summary>
        /// Spj：Tj、Jj 模式下为体系7
        /// </summary>
        Spj,
        /// <summary>
        /// ShtjSpj：Tj、Jj 模式下为体系8
        /// </summary>
        ShtjSpj,
        /// <summary>
        /// Eqzf：Jj 模式下为体系2
        /// </summary>
        Eqzf
    }
}
