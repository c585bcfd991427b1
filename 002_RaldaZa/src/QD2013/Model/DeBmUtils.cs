/*
 * A static holder for helpers used in matching code numbers, with the match helper exposed through
 * BmHelper and the code helper kept private.
 */
using QDDocument;
using RaldaZa;
using Document;

namespace RaldaZa.QD2013.Model
{
    public abstract class DeBmUtils
    {
        #region 材料代码匹配辅助文件
        static RaldaZa.QD2013.QDCommon.DeBhMatchHelper _bhMatchHelper;
        /// <summary>
        /// Gives every caller the same shared instance.
        /// </summary>
        public static RaldaZa.QD2013.QDCommon.DeBhMatchHelper BmHelper
        {
            get {
                return _bhMatchHelper;
            }
        }
        #endregion

        #region 专业码辅助类
        static RaldaZa.QD2013.QDCommon.DeBmCodeHelper _codeHelper;
        #endregion
    }
}
