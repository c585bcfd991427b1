namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>The kinds of recalculation 材料指引 asks of ClCalcHelper.</summary>
    public enum ClMemoType
    {
        准默认,
    }

    public enum ClCalcTypeEnum
    {
        计算编辑定额,
    }
}
