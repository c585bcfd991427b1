/*
 * Holds a static list of GcTzRadioButton, a readonly dictionary of captions keyed by string, and a
 * loaded flag.
 */
using RaldaZa.GDUtils;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class GcTzRaionButtonsConfig
    {
        private static List<GcTzRadioButton> radioButtons;
        private static readonly Dictionary<string, string> captions;

        private static bool loaded;
        internal static GcTzRaionButtonsConfig instance;
    }
}
