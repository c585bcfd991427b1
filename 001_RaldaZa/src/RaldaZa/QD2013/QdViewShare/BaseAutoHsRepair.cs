using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// Per-element repair step; both subclasses shown return true from DoHsRepair whatever they
    /// find.
    /// </summary>
    public abstract class BaseAutoHsRepair
    {
        private IDocumentWorkspace _WorkSpace;
        public IDocumentWorkspace WorkSpace
        {
            get { return _WorkSpace; }
            set
            {
                _WorkSpace = value;
            } 
        }

        public abstract bool DoHsRepair(AutoHsElement element);
      
        public bool RepairQdFirst = false;

        /// <summary>
        /// The kind of problem the repair answers (the check's finding it is registered by), the path of the items it
        /// is for, how it repairs ("规则": by the rules) and the first ration the check found the problem on.
        /// </summary>
        public string InspectType { get; set; } = "";

        public string ItemPath { get; set; } = "";

        public string RepairType { get; set; } = "";

        public XmItem GcTd { get; set; }

        /// <summary>
        /// The repair is of the kind of the one given.
        /// </summary>
        public bool AutoHsRepairType(BaseAutoHsRepair repair)
        {
            return repair != null && (repair.GetType() == this.GetType()
                || (repair is AutoHsJudgedRepair && ((AutoHsJudgedRepair)repair).Repair.GetType() == this.GetType()));
        }

        /// <summary>
        /// Repairs the element and gives its item as the repair left it.
        /// </summary>
        public XmItem RepairProcess(AutoHsElement element)
        {
            this.DoHsRepair(element);
            return element.Element;
        }
    }
}
