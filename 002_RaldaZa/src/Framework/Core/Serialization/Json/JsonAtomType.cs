/*
 * Token kinds for JSON text numbered 0 to 15, with NONE as 0. Members are listed out of numeric
 * order, so rely on values, not position.
 */
namespace RaldaZa.Framework.Core.Serialization.Json
{
    public enum JsonAtomType
    {
        BRACE_CLOSE = 2,
        BRACE_OPEN = 1,
        BRACKET_CLOSE = 4,
        BRACKET_OPEN = 3,
        COLON = 5,
        COMMA = 6,
        FALSE = 10,
        FLOAT = 14,
        FLOAT_EXP = 15,
        LITERAL = 8,
        NONE = 0,
        NULL = 11,
        NUMBER = 12,
        NUMBER_EXP = 13,
        STRING = 7,
        TRUE = 9
    }
}
