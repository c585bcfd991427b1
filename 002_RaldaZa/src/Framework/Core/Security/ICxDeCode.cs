/*
 * Contract with Decode, taking a string and an int kind, and ComputeCrc returning a uint.
 */
namespace RaldaZa.Framework.Core.Security
{
    public interface ICxDeCode
    {
        string Decode(string code, int kind);
        uint ComputeCrc(string initParam);
    }
}
