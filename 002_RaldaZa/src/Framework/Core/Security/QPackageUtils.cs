/*
 * Abstract class holding a static array of byte-array keys. It nests an internal IPackReader
 * implementation, an internal IPackWriter implementation, and a public exception type for package
 * errors.
 */
using System;

namespace RaldaZa.Framework.Core.Security
{
    public abstract class QPackageUtils
    {
        private static readonly byte[][] SecretKeys;

        internal class PackReader : IPackReader
        {
            private object _source;

            private object _entry;
        }

        public class QPackException : Exception
        {
        }

        internal class PackWriter : IPackWriter
        {
            private static DateTime _startTime;

            private object _output;
        }
    }
}
