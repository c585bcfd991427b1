using System.Linq;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// Calls a method of an object by its name.
    /// </summary>
    public static class ObjectMethodExtensions
    {
        /// <summary>
        /// Calls the object's public method of that name whose parameters take the arguments given and gives its
        /// result; null (and nothing called) when the object has no such method.
        /// </summary>
        public static object SetMethodValue(this object target, string methodName, object[] args)
        {
            if (target == null)
                return null;
            args = args ?? new object[0];
            var method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length
                && m.GetParameters().Select((p, i) => args[i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
            return method == null ? null : method.Invoke(target, args);
        }
    }
}
