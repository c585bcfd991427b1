/*
 * Lets callers fire an ISerializerAop hook without first checking for null; the state is passed
 * through unchanged.
 */
namespace RaldaZa.Framework.Serialization
{
    public static class SerializerAopExtensions
    {
        /// <summary>
        /// 让对象按状态做它的序列化切面步骤；对象为 null 时什么也不做
        /// </summary>
        public static void TryDoPasteOn(this ISerializerAop obj, SerializerAopState state)
        {
            if (obj != null)
                obj.DoSerializeOn(state);
        }
    }
}
