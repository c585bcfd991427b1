/*
 * Class exposing one public static, writable ConfigPath string field.
 */
namespace RaldaZa.Framework.Helper
{
    public class ConfigHelper
    {
        public static string ConfigPath;
    }
}
