/*
 * JSON entry point: Write returns text, non-indented by default; Read parses by type; Convert
 * retypes objects.
 */
using System;

namespace RaldaZa.Framework.Core.Serialization.Json
{
    public interface IJsonHost
    {
        string Write(object value, bool indented = false);

        object Read(string json, Type type);
        object Convert(object obj, Type targetType);
    }
}
