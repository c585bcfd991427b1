/*
 * Sets a calced bool through either SetCalcState or InternalSetCalcState.
 */
namespace RaldaZa.QD2013.Model
{
    public interface ISetCalcState
    {
        void InternalSetCalcState(bool calced);
        void SetCalcState(bool calced);
    }
}
