/*
 * An empty static class whose static constructor does nothing; it holds no settings.
 */
using System;

namespace QB.Model
{
    /// <summary>
    /// 系统设置格式
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class Settings
    {
        static Settings()
        {

        }
    }
}
