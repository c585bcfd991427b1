/*
 * Two string lookups: GetQfLb takes a name, and GetDeBh takes no arguments.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IQfParam
    {
        string GetQfLb(string name);
        string GetDeBh();
    }
}
