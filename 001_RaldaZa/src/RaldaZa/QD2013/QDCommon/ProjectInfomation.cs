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

        /// <summary>
        /// 文件类型：a document of this program is a project (建设项目) file.
        /// </summary>
        public RaldaZa.QD2013.Model.BmType BmType
        {
            get { return RaldaZa.QD2013.Model.BmType.Project; }
        }

        /// <summary>
        /// 文件状态：this program converts no files, so a document is always in its normal state.
        /// </summary>
        public RaldaZa.QD2013.Model.GCFileState FileStatus
        {
            get { return RaldaZa.QD2013.Model.GCFileState.Normal; }
        }

        /// <summary>
        /// 工程名称, as the file's caption.
        /// </summary>
        public string Text
        {
            get { return WorkName; }
        }
    }
}
