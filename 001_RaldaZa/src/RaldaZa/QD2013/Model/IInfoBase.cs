/*
 * Base contract for IInfoItem and IInfoGroup, holding a read-only Name.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IInfoBase
    {
        string Name { get; }
    }
}
