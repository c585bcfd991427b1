/*
 * Declares a comparer class with no members and a settings class of six boolean switches and one
 * string; nothing in this file reads or applies the settings.
 */
using QB.Fx;
using ObjectsComparer;
using QB.Model;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace QB.Core.Services.Comparers
{
    public class CatalogComparer
    {
    }
    public class CustomSetting
    {
        public bool IgnoreCatalog { get; set; }
        public bool IgnoreEscape { get; set; }
        public bool IgnoreOrder { get; set; }
        public bool IgnoreCase { get; set; }
        public bool IgnoreNewLine { get; set; }
        public bool IgnoreXmtzControlChars { get; set; }
        public string IgnoreIdentStr { get; set; }
    }
}
