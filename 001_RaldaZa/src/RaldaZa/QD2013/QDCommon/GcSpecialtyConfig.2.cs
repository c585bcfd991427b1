/*
 * Keeps two static readonly lists, of GcSpecialty and GcRation, shared process-wide.
 */
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Common.Security;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 专业配置
    /// </summary>
    public abstract class GcSpecialtyConfig
    {
        /// <summary>
        /// readonly fixes the list instances, which only a static initializer or static constructor
        /// may set; their contents can still change.
        /// </summary>
        private static readonly List<GcSpecialty> _specialties;
        private static readonly List<GcRation> _rations;
    }
}
