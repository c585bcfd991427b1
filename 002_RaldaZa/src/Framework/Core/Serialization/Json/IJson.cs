/*
 * JSON formatter contract on IFormatterX. It adds an Indented flag, a list of IJsonHandler
 * objects, string and StringBuilder writes, a string Read returning bool, and single-byte reads.
 */
using System.Collections.Generic;
using System.Text;
using RaldaZa.Framework.Core.Serialization.Interface;

namespace RaldaZa.Framework.Core.Serialization.Json
{
    public interface IJson : IFormatterX
    {
        bool Indented { get; set; }

        IList<IJsonHandler> Handlers { get; }

        void Write(string value);
        void Write(StringBuilder sb, object value);
        bool Read(string value);
        byte ReadByte();
    }
}
