/*
 * Public JsonHelper class with no members, distinct from the static Core JsonHelper.
 */
namespace RaldaZa.Framework.Serialization
{
    public class JsonHelper
    {
    }
}
