namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 招投标文件的数据 of a project: whether the tender control line (招标控制线) applies, which the stepwise trial
    /// calculation (分层分步试算) asks for.
    /// </summary>
    public class TdFileData
    {
        /// <summary>
        /// 1 when the project has the tender control line, 0 (at start) when it has none.
        /// </summary>
        public int 是否招标控制线 { get; set; }
    }
}
