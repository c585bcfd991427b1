/*
 * Builds a new AutoHsMate over DjFilter.xml and xmmatch.xml in the document's Plugins\Sett-auto
 * folder and returns the result of DoHsMate. Because the matcher is new on every call, Loaded is
 * false and both files are reloaded each time.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.QdViewShare
{
    public class DjAutoHsRepair : BaseAutoHsRepair
    {
        public override bool DoHsRepair(AutoHsElement element)
        {
            AutoHsMate autoMate = new AutoHsMate()
            {
                FilterPath = element.OfficeDocument.Path + @"Plugins\Sett-auto\DjFilter.xml",
                MatePath = element.OfficeDocument.Path + @"Plugins\Sett-auto\xmmatch.xml"
            };

            if (!autoMate.Loaded)
            {
                autoMate.LoadDataFile();
            }

            string hntQddj;
            HLItem thHlItem;
            return autoMate.DoHsMate(element, out hntQddj, out thHlItem);
        }
    }
}
