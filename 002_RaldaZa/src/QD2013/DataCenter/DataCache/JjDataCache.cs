/*
 * An IJjDataCache implementation. The private static _instance is built by the field initializer,
 * so that single instance exists before any member of the class reads it.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.BIZ.JJ;
using Con = RaldaZa.QD2013.Config;
using RaldaZa.QD2013.Data.Core.Material;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class JjDataCache : IJjDataCache
    {
        #region 构造方法
        #endregion

        #region 定义常量，定义记录集+定义表名

        #endregion

        #region 业务方法

        #region 泛方法

        #endregion

        #endregion
        private static JjDataCache _instance = new JjDataCache();
    }
}
