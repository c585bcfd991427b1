/*
 * Exception type whose single constructor passes a message to Exception and keeps no other state.
 */
using System;


namespace RaldaZa.QD2013.Model.ReadWrite
{
    public class ESaverException : Exception
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ESaverException(string message)
            : base(message)
        {
        }

    }
}
