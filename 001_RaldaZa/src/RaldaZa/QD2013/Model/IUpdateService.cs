/*
 * Contract with one method that takes an IBzSm to update.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IUpdateService
    {
        void UpdateBZSMRTF(IBzSm obj);
    }
}
