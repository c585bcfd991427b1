namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程的信息（导出数据所记）
    /// </summary>
    public class ProjectInfomation
    {
        public ProjectInfomation(string workName)
        {
            WorkName = workName;
        }

        /// <summary>
        /// 工程名称
        /// </summary>
        public string WorkName { get; private set; }
    }
}
