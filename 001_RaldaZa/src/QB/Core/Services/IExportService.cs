using QB.Core;

namespace QB.Core.Services{
    /// <summary>
    /// 导出服务接口
    /// </summary>
    public interface IExportService
    {
        /// <summary>
        /// 导出
        /// </summary>
        void Export(string zbFileName, string tbFileName, string exportFileName, bool exportLocate = false, bool userate = true);
    }
}
