/*
 * Contract for a host window that takes ICombineInterface forms through AddCombine and runs
 * ExecuteAction.
 */
namespace RaldaZa.QD2013.QdViewShare.CombineForm
{
    public interface ICombineMainForm
    {
        void AddCombine(ICombineInterface combine);
        bool HasChildForms();
        void ExecuteAction();
    }
}
