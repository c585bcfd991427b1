namespace RaldaZa.QD2013.根处理
{
    /// <summary>
    /// The program's root services that work on local project data.
    /// </summary>
    public class Global
    {
        public static Global Instance { get; } = new Global();

        public LocalNodeManager LocalNodeMgr { get; } = new LocalNodeManager();
    }
}
