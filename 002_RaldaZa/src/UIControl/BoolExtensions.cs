/*
 * Abstract class holding only an internal static instance of itself.
 */
using System.Dynamic;

namespace RaldaZa.UIControl
{
    public abstract class BoolExtensions
    {
        internal static BoolExtensions _instance = null;
    }
}
