/*
 * Four states, before and after serialize and deserialize, implicitly numbered 0 to 3.
 */
namespace RaldaZa.Framework.Serialization
{
    public enum SerializerAopState
    {
        BeforeSerialize,
        AfterSerialize,
        BeforeDeSerialize,
        AfterDeSerialize
    }
}
