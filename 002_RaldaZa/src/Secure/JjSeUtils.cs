/*
 * Abstract utility class holding only an internal static instance of itself.
 */
namespace RaldaZa.Secure
{
    /// <summary>
    /// 特定功能--软件自定义加密解密位数
    /// </summary>
    public abstract class JjSeUtils
    {
        internal static JjSeUtils _instance;
    }
}
