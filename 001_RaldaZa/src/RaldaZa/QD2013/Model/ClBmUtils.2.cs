/*
 * Static holder for encoding helpers and default number strings shared across the process; only
 * one helper is exposed, and only for reading.
 */
using System.Collections.Generic;

using RaldaZa.Win32;
using RaldaZa.XmlHelper;
using RaldaZa.Utility;




using RaldaZa.QD2013.QDCommon;

using Common.SheetExtensions;



namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单定额编码工具
    /// </summary>
    public abstract class ClBmUtils
    {
        

        private static FjClbmDyHelper _fjClbmHelper;
        private static FjClbmDyHelper _fjClbm2BmHelper;

        /// <summary>
        /// Getter only, so callers can read the helper but cannot replace it.
        /// </summary>
        public static FjClbmDyHelper FjClbm2BmHelper
        {
            get
            {
                return _fjClbm2BmHelper;
            }
        }
        private static ClBmCodeHelper _BmHelper;
        private static GljBhConfig _gljConfig;

        private static HashSet<string> _xqdHSet;

        

        /// <summary>
        /// Public mutable statics that start empty; any code may overwrite them, and every caller
        /// sees the change.
        /// </summary>
        public static string DefQtJxBh = "";

        public static string DefQtRgBh = "";
        public static string DefQtClBh = "";
    }
}
