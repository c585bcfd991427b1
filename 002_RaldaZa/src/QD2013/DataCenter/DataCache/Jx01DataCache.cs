/*
 * An IJjDataCache implementation. Its private static _instance is created by the field
 * initializer, so one instance exists before any code reads the field.
 */
using RaldaZa.Framework.Core.DB;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.BIZ.JJ;
using RaldaZa.Framework.Core.DB.Connection;
using Con = RaldaZa.QD2013.Config;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class Jx01DataCache : IJjDataCache
    {
        #region 构造方法

        #endregion


        #region 业务方法

        #region 泛方法

        #endregion

        #endregion
        private static Jx01DataCache _instance = new Jx01DataCache();
    }
}
