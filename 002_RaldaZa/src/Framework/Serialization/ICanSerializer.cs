/*
 * Contract with one parameterless method, CanSerializer, returning a bool.
 */
namespace RaldaZa.Framework.Serialization
{
    public interface ICanSerializer
    {
        bool CanSerializer();
    }
}
