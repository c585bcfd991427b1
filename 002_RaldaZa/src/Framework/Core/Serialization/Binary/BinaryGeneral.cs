/*
 * Binary handler subclass whose only member is a static DateTime field.
 */
using System;

namespace RaldaZa.Framework.Core.Serialization.Binary
{
    public class BinaryGeneral : BinaryHandlerBase
    {
        private static DateTime _mBaseDate;
    }
}
