/*
 * JSON handler contract adding GetString, which maps an object value to a string.
 */
using System;
using RaldaZa.Framework.Core.Serialization.Interface;

namespace RaldaZa.Framework.Core.Serialization.Json
{
    public interface IJsonHandler : IHandler<IJson>, IComparable<IHandler<IJson>>
    {
        string GetString(object value);
    }
}
