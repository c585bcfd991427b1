/*
 * IUpdateBzSm updates the RTF content of a given IBzSm object.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IUpdateBzSm
    {
        void UpdateBZSMRTF(IBzSm obj);
    }
}
