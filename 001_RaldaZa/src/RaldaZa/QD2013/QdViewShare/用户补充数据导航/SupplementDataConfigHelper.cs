/*
 * Abstract class with only static state: a completion flag and a string-keyed cache of
 * SupplementDataConfig, both shared by every caller in the process.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    using RaldaZa.Framework.Common.IO;
    using RaldaZa.Framework.Common.Json;
    using Newtonsoft.Json;
    using NPOI.SS.UserModel;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public abstract class SupplementDataConfigHelper
    {
        /// <summary>
        /// Starts false, the bool default, because it has no initializer.
        /// </summary>
        private static bool _InitCompleted;
        private static Dictionary<string, SupplementDataConfig> _ConfigCache;
    }
}
