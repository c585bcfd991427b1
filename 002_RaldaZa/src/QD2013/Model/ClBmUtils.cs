/*
 * A static holder for shared code-handling helpers and default code strings that all callers see.
 * Only the GljBhConfig instance is exposed, through BhConfig. The three default codes are public,
 * non-readonly static fields filled from ProtectedStrings at type initialization.
 */
using System.Collections.Generic;
using System.ServiceModel.Channels;
using RaldaZa.QD2013.Properties;
using StringProtection;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Being abstract and holding only static members, it is used only through its statics and is
    /// never created directly.
    /// </summary>
    public abstract class ClBmUtils
    {
        #region 费用分项多元代码辅助类
        static FjClbmDyHelper _fjClbmHelper;
        #endregion

        #region 费用分项多元代码辅助类
        static FjClbmDyHelper _fyFjClbmHelper;
        #endregion

        #region 专业码辅助类
        static RaldaZa.QD2013.QDCommon.ClBmCodeHelper _codeHelper;
        #endregion

        #region 定额材料子目类型管理类型
        static RaldaZa.QD2013.QDCommon.GljBhConfig _bhConfig;
        /// <summary>
        /// Returns the one shared instance, the same reference for every caller.
        /// </summary>
        public static RaldaZa.QD2013.QDCommon.GljBhConfig BhConfig
        {
            get {
                return _bhConfig;
            }
        }
        #endregion

        #region 对类型的额外补充
        static HashSet<string> _extraTypes;
        #endregion

        #region 不确定代码时，默认的代码名
        /// <summary>
        /// These fields are not readonly, so replacing one changes the default for every later
        /// reader.
        /// </summary>
        public static string DefQtJxBh = ProtectedStrings.Get(144419103);
        public static string DefQtRgBh = ProtectedStrings.Get(144419196);
        public static string DefQtClBh = ProtectedStrings.Get(144421008);
        #endregion
    }
}
