/*
 * Imports the cryptography namespace and declares a public helper class that has no members.
 */
using System.Security.Cryptography;

namespace RaldaZa.Framework.Helper
{
    public class DESCrypt
    {
    }
}
