namespace QB.Core
{
    /// <summary>
    /// QB's application-wide values.
    /// </summary>
    public static class Variables
    {
        /// <summary>
        /// 项目类型: the kind of project being evaluated (0 until a project sets it); types 2 and
        /// 7 open their catalog tree on the main project.
        /// </summary>
        public static int ProjectType { get; set; }
    }
}
