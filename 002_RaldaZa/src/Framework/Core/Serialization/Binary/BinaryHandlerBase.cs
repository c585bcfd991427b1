/*
 * Abstract binary handler base built on HandlerBase with IBinary hosts, declaring IBinaryHandler,
 * IHandler and IComparable.
 */
using System;
using RaldaZa.Framework.Core.Serialization.Interface;

namespace RaldaZa.Framework.Core.Serialization.Binary
{
    public abstract class BinaryHandlerBase : HandlerBase<IBinary, IBinaryHandler>, IBinaryHandler, IHandler<IBinary>,
        IComparable<IHandler<IBinary>>
    {
    }
}
