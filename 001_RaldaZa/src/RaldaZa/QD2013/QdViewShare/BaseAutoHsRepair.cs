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
    }
}
