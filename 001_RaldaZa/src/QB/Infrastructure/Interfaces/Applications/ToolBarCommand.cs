namespace QB.Infrastructure.Interfaces.Applications
{
    /// <summary>
    /// 工具栏命令，由模块加到外壳的工具栏上
    /// </summary>
    public class ToolBarCommand
    {
        /// <summary>The command can be used (it is not greyed).</summary>
        public bool Enabled { get; set; } = true;
    }
}
