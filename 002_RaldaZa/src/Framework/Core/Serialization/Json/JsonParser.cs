/*
 * Partial parser state: the source text, a builder, the current token and the read index.
 */
namespace RaldaZa.Framework.Core.Serialization.Json
{
    public partial class JsonParser
    {
        private readonly string _json;
        private readonly System.Text.StringBuilder _builder;
        private TokenKind _token;
        private int _index;
    }
}
