namespace RaldaZa.QD2013
{
    /// <summary>
    /// The command that asked last before a project is opened (打开工程) or the project ledger
    /// shown (工程台账).
    /// </summary>
    public enum 开启前调用也
    {
        打开工程,
        工程台账
    }

    /// <summary>
    /// How a value is to be had: TryGet asks for it and goes on without it when it can't be had.
    /// </summary>
    public enum enDo
    {
        TryGet
    }

    /// <summary>
    /// The key values the project commands share while the program runs (QdContext.CommKeyParam).
    /// </summary>
    public class CommKeyParam
    {
        /// <summary>The command that opened or listed projects last.</summary>
        public 开启前调用也 开启前调用也 { get; set; }

        /// <summary>How the installation guide price is asked while projects are listed.</summary>
        public enDo 查询安装指导价 { get; set; }
    }
}
