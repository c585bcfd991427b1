/*
 * Empty static class in the Extension namespace.
 */
namespace RaldaZa.Framework.Core.Extension
{
    using System.Resources;

    public static class AssemblyExtension
    {
    }
}
