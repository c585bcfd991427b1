/*
 * A named item with an InfoItemOriginType origin, a caption and a double Value.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IInfoItem : IInfoBase
    {
        InfoItemOriginType Origin { get; }
        string Caption { get; }
        double Value { get; }
    }
}
