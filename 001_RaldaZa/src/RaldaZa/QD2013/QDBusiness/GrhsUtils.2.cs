/*
 * Keeps process-wide static state: a GrQd list, an instance slot and a CgHsHelper exposed
 * read-only.
 */
using RaldaZa.QD2013.Business;
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.Windows;
using RaldaZa.QD2013.BLL;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.IBLL;

namespace RaldaZa.QD2013.QDBusiness
{
    public abstract class GrhsUtils
    {
        private static List<GrQd> list;

        /// <summary>
        /// Internal, so other code in the same assembly can set or read it directly.
        /// </summary>
        internal static GrhsUtils instance;

        private static CgHsHelper cgHsHelper;

        public static CgHsHelper HsHelper
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cgHsHelper; }
        }
    }
}
