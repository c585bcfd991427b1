/*
 * Abstract helper with a static dictionary from string keys to MatCache entries, shared by all
 * code using the type.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class XmlMatHelper
    {
        private static Dictionary<string, MatCache> dic_Mat_qd = new Dictionary<string, MatCache>();

        #region 单例方式的类和方法的声明
        internal static XmlMatHelper _instance = null;

        #endregion // 单例方式的类和方法的声明
    }
}
