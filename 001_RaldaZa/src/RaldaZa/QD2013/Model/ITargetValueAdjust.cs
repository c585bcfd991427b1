/*
 * Contract with one AdjustTo method that takes a destination double.
 */
namespace RaldaZa.QD2013.Model
{
    public interface ITargetValueAdjust
    {
        void AdjustTo(double destvalue);
    }
}
