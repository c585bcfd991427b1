/*
 * Keeps one process-wide ProjectCache whose ratio starts at 1; InitCache swaps in a fresh
 * instance.
 */
namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 导航窗体共用的工程设置：ProjectRevisedRatio 是选中材料的调整系数（InitCache 后为 1）
    /// </summary>
    public class ProjectCache
    {
        private static ProjectCache _instance = new ProjectCache();

        public static ProjectCache Instance
        {
            get { return _instance; }
        }

        public decimal ProjectRevisedRatio { get; set; }

        private ProjectCache()
        {
            ProjectRevisedRatio = 1m;
        }

        /// <summary>
        /// 重新开始：忘掉上次的设置
        /// </summary>
        public static void InitCache()
        {
            // References to Instance taken before this call keep pointing at the old object and
            // its old ratio.
            _instance = new ProjectCache();
        }
    }
}
