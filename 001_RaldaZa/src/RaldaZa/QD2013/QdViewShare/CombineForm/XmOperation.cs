/*
 * Abstract base for operations; each concrete subclass supplies DoAction taking an
 * XmOperationArgs.
 */
namespace RaldaZa.QD2013.QdViewShare.CombineForm
{
    public abstract class XmOperation
    {
        public abstract void DoAction(XmOperationArgs args);
    }
}
