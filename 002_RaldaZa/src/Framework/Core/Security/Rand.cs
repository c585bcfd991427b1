/*
 * Abstract class keeping one static RandomNumberGenerator in a private field.
 */
using System.Security.Cryptography;

namespace RaldaZa.Framework.Core.Security
{
    public abstract class Rand
    {
        private static RandomNumberGenerator _mRng;
    }
}
