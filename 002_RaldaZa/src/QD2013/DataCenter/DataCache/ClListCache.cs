/*
 * A DataReaderCache of JjMaterialData. Its private static _instance is created by the field
 * initializer, so the one instance exists before any member reads it.
 */
using RaldaZa.Framework.Core.DB;
using System.Data.OleDb;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.BIZ.JJ;
using Con = RaldaZa.QD2013.Config;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class ClListCache : DataReaderCache<JjMaterialData>
    {
        #region 业务方法

        #region 类型转换

        #endregion

        #endregion
        private static ClListCache _instance = new ClListCache();

    }
}
