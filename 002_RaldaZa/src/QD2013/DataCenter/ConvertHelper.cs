/*
 * An abstract class whose only member is a private static ConvertHelper slot that starts null.
 */
using RaldaZa.QD2013.DataCenter.EventArgsManager;
using RaldaZa.QD2013.DataProcess.Builder.StringBuilder;
using RaldaZa.QD2013.DataProcess.Module;

namespace RaldaZa.QD2013.DataCenter
{
    public abstract class ConvertHelper
    {
        #region 业务方法

        #region 泛方法
        

        #endregion

        private static ConvertHelper _instance = null;
        #endregion
    }
}
