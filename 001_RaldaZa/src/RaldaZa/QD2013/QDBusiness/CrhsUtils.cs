/*
 * An abstract class, so it cannot be instantiated. It holds one static CrHsHelper that is shared
 * process-wide and null until assigned.
 */
using RaldaZa.Framework.DBOperation.DBEntry;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness {
    /// <summary>
    /// 老标底列转换工具类
    /// </summary>
    public abstract class CrhsUtils {
        private static CrHsHelper _crHsHelper;

    }
}
