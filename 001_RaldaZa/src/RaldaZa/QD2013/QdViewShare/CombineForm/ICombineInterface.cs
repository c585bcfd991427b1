/*
 * Contract for a form that can be combined: ActionName, CombineFormInit and DoAction.
 */
namespace RaldaZa.QD2013.QdViewShare.CombineForm
{
    public interface ICombineInterface
    {
        string ActionName { get; set; }
        void CombineFormInit();
        void DoAction();
    }
}
