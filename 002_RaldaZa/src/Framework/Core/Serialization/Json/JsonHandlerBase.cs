/*
 * Abstract JSON handler base on HandlerBase for IJson hosts, leaving GetString for each subclass
 * to implement.
 */
using System;
using RaldaZa.Framework.Core.Serialization.Interface;

namespace RaldaZa.Framework.Core.Serialization.Json
{
    public abstract class JsonHandlerBase : HandlerBase<IJson, IJsonHandler>, IJsonHandler, IHandler<IJson>,
        IComparable<IHandler<IJson>>
    {
        public abstract string GetString(object value);
    }
}
