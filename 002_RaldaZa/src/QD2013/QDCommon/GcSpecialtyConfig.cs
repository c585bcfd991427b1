/*
 * Static readonly lists of GcSpecialty and GcRation can be assigned only in an initializer or the
 * static constructor.
 */
using RaldaZa.GDUtils;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class GcSpecialtyConfig
    {
        private static readonly List<GcSpecialty> specialties;
        private static readonly List<GcRation> rations;
        internal static GcSpecialtyConfig instance;
    }
}
