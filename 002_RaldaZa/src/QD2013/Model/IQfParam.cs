/*
 * IQfParam looks up a QfLb string by name and returns a DeBh string.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IQfParam
    {
        string GetQfLb(string name);

        string GetDeBh();
    }
}
