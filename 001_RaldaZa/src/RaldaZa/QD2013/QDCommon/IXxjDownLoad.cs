/*
 * Defines starting, stopping and waiting on a download, plus file existence checks and name
 * matching.
 */
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 下载机械台班信息价计算文件接口
    /// </summary>
    public interface IXxjDownLoad
    {
        bool IsDownLoadSuccessed { get; }

        bool IsFileExist(string xxjJxtbName);
        void StarDownLoad(string xxjName);
        void StopDownLoad();
        string GetMachedJxtbName(string xxjName);
        /// <summary>
        /// millisecondsTimeout defaults to 0 when omitted.
        /// </summary>
        void Wait(int millisecondsTimeout = 0);
    }
}
