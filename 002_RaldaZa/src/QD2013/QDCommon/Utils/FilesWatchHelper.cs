/*
 * File-watch helper holding a path, a change event handler, and two private static fields of its
 * own type.
 */
using System;

namespace RaldaZa.QD2013.QDCommon.Utils
{
    /// <summary>
    /// 文件监视辅助类
    /// </summary>
    public class FilesWatchHelper
    {
        private readonly string _path;
        private static FilesWatchHelper _instance;
        private EventHandler _changedHandler;
        private static FilesWatchHelper _current;
    }
}
