using System.Collections.Generic;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.DataProcess.Builder.IData;
using RaldaZa.QD2013.DataProcess.Guid.TheCore;
using RaldaZa.QD2013.DataProcess.Model.BaseMaterials;
using RaldaZa.QD2013.DataProcess.Model.GbModel;
using RaldaZa.QD2013.DataProcess.Model.StardModel;
using RaldaZa.QD2013.DataProcess.Model.SystemModel;
using RaldaZa.QD2013.DataProcess.Module;
using RaldaZa.QD2013.DataProcess.Request.ReIData;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Lock;

namespace RaldaZa.QD2013.DataProcess
{
    public class DataProvider:IDataProvider
    {
        #region 重写接口方法

        
        #endregion

        #region 业务方法

        #region 类型转换
         
        #endregion

        #region 获取定额数据
        /// <summary>
        /// Id of the data this provider is working on.
        /// </summary>
        private string _donId;

        private string _donKey;
        /// <summary>
        /// This field is separate from _instance, so the current provider can differ from the
        /// shared one.
        /// </summary>
        private static DataProvider _current = null;
        /// <summary>
        /// Ration data grouped by key string.
        /// </summary>
        private Dictionary<string, List<RationData>> _rationGroup;
        #endregion

        #region 单例模式

        #endregion

        #endregion
        private static DataProvider _instance = null;
    }
}
