/*
 * A named match item that tests a string, gives a default string and reports its KvMatchKind.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IKvMatchItem
    {
        bool IsMatch(string value);
        string DefaultValue();
        string Name { get; set; }
        KvMatchKind Kind { get; }
    }
}
