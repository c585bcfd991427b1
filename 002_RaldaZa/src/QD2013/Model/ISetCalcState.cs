/*
 * SetCalcState and InternalSetCalcState take the calculated flag; isEachXmItems in SetCalcedFalse
 * defaults to true.
 */
namespace RaldaZa.QD2013.Model
{
    public interface ISetCalcState
    {
        void InternalSetCalcState(bool calced);
        void SetCalcState(bool calced);
    }

    public interface ISetCalcedFalse 
    {
        void SetCalcedFalse(bool isEachXmItems = true);
    }

    
}
