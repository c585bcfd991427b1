/*
 * Exception type thrown by DocumentController.GetDzVer when reading the version key fails; it adds
 * no members.
 */
using System;
using System.Runtime.InteropServices;

namespace QB.Core.Controllers
{
    [ComVisible(false)]
    public class DzVerException : Exception
    {
        public DzVerException()
        {

        }
        public DzVerException(string message)
            : base(message)
        {

        }

    }
}
