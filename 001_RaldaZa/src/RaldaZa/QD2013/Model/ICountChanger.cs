/*
 * Declares a single method, HasChanged, which takes no arguments and returns a bool.
 */
namespace RaldaZa.QD2013.Model
{
    public interface ICountChanger
    {
        bool HasChanged();
    }
}
