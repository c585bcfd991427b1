using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using System.IO;
using System.Collections.Generic;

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
      

        private readonly Dictionary<string, BaseAutoHsRepair> _repairs = new Dictionary<string, BaseAutoHsRepair>();

        public AutoHsInspect()
        {
        }

        /// <summary>
        /// An inspection with the repairs registered by the problem they answer.
        /// </summary>
        public AutoHsInspect(Dictionary<string, BaseAutoHsRepair> repairs)
        {
            if (repairs != null)
                this._repairs = repairs;
        }

        /// <summary>
        /// Checks each element (InspectElement) and runs its repair (the element's own, else the one registered for
        /// what was found on its item); an element whose repair fails is a problem: its item goes into the message's
        /// Mist, the repair's kind into MistType.
        /// </summary>
        public void ExecuteInspect(List<AutoHsElement> autoHsElements, Message message)
        {
            foreach (AutoHsElement element in autoHsElements)
            {
                this.InspectElement(element);
                BaseAutoHsRepair repair = element.AutoHsRepair;
                if (repair == null && element.Element != null && element.Element.InspectResult != null)
                    this._repairs.TryGetValue(element.Element.InspectResult.Trim(), out repair);
                if (repair == null || repair.DoHsRepair(element))
                    continue;
                message.Mist.Add(new AutoHsMist { Xm = element.Element });
                if (message.MistType.IndexOf(repair.InspectType) == -1)
                    message.MistType += repair.InspectType + "\n";
            }
        }

        /// <summary>
        /// The check of one element: by the rules of its kind (DeFilter for a ration).
        /// </summary>
        protected virtual void InspectElement(AutoHsElement element)
        {
            this.DoHsInspect(element);
        }
    }
}
