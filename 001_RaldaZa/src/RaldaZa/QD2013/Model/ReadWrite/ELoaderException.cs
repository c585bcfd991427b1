/*
 * Exception type that only passes its message to Exception and adds no data of its own.
 */
using System;
namespace RaldaZa.QD2013.Model.ReadWrite
{
    public class ELoaderException : Exception
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ELoaderException(string message) : base(message)
        {
        }
    }
}
