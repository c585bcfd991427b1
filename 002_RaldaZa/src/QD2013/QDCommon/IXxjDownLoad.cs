namespace RaldaZa.QD2013.QDCommon
{
    public interface IXxjDownLoad
    {
        /// <summary>
        /// Reports whether the last download succeeded. Read it after Wait returns.
        /// </summary>
        bool IsDownLoadSuccessed { get; }
         
        bool IsFileExist(string xxjJxtbName);

        /// <summary>
        /// 下载
        /// </summary>
        void StarDownLoad(string xxjName);

        /// <summary>
        /// Stops a download that is running.
        /// </summary>
        void StopDownLoad();

        /// <summary>
        /// 匹配后的工具名称
        /// </summary>
        /// <param name="xxjName"></param>
        /// <returns></returns>
        string GetMachedJxtbName(string xxjName);

        /// <summary>
        /// 等待下载操作
        /// </summary>
        void Wait(int millisecondsTimeout = 0);
    }
}
