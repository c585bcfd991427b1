namespace RaldaZa.QD2013
{
    /// <summary>
    /// 行为（命令）的共同接口：应用程序行为与工程（文档）行为都实现它。
    /// </summary>
    public interface IBaseAction
    {
        /// <summary>
        /// 命令名称；ActionUtils 按命令名创建行为时，由类上的 CmdAttribute 写入。
        /// </summary>
        string CmdName { get; set; }
    }
}
