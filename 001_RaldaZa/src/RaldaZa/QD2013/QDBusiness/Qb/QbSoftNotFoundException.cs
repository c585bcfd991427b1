/*
 * Exception thrown when the external program path cannot be found or chosen.
 */
using System;

namespace RaldaZa.QD2013.QDBusiness.Qb
{
    public class QbSoftNotFoundException : ApplicationException
    {
        public QbSoftNotFoundException(string message)
            : base(message)
        {
        }
    }
}
