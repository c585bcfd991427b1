/*
 * Contract taking a SerializerAopState value through DoSerializeOn and returning nothing.
 */
namespace RaldaZa.Framework.Serialization
{
    public interface ISerializerAop
    {
        void DoSerializeOn(SerializerAopState state);
    }
}
