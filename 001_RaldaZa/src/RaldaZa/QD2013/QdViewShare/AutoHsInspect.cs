using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using System.IO;

namespace RaldaZa.QD2013.QdViewShare
{
    public class AutoHsInspect
    {
        /// <summary>
        /// ElementType "0" selects DeFilter.xml and any other value selects DjFilter.xml.
        /// OfficeDocument.Path is joined by plain concatenation, so it must end with a backslash.
        /// </summary>
        public bool DoHsInspect(AutoHsElement element)
        {
            string filtername = element.ElementType == "0" ? "DeFilter" : "DjFilter";
            AutoHsMate autoMate = new AutoHsMate()
           {
               FilterPath = element.OfficeDocument.Path + @"Plugins\Sett-auto\" + filtername + ".xml",
               MatePath = element.OfficeDocument.Path + @"Plugins\Sett-auto\xmmatch.xml"
           };

            // A new AutoHsMate starts with Loaded false, so the rule files are read again on every
            // call.
            if (!autoMate.Loaded)
            {
                autoMate.LoadDataFile();
            }

            string hntQddj;
            RaldaZa.QD2013.Model.HLItem thHlItem;
            // The unmatched row list and thHlItem are thrown away, and true is returned whatever
            // matched.
            autoMate.DoHsMate(element, out hntQddj, out thHlItem);
            return true;
        }

        /// <summary>
        /// Always reads DeFilter.xml, and DoHsMateForYjjc records unmatched rows for every element
        /// type.
        /// </summary>
        public bool DoHsInspectForYjjc(AutoHsElement element)
        {
            AutoHsMate autoMate = new AutoHsMate()
            {
                FilterPath = element.OfficeDocument.Path + @"Plugins\Sett-auto\DeFilter.xml",
                MatePath = element.OfficeDocument.Path + @"Plugins\Sett-auto\xmmatch.xml"
            };

            if (!autoMate.Loaded)
            {
                autoMate.LoadDataFile();
            }

            string hntQddj;
            RaldaZa.QD2013.Model.HLItem thHlItem;
            autoMate.DoHsMateForYjjc(element, out hntQddj, out thHlItem);
            return true;
        }
      
    }
}
