
/*
 * Two single-method interfaces: one calculates for an element, the other updates an IBzSm object.
 */
namespace RaldaZa.QD2013.Model
{
    public interface ITargetCalc
    {
        void Calc(Element element); 
    }

    public interface IUpdateBzSm
    {
        void UpdateBZSMRTF(IBzSm obj);
    }

}
