/*
 * Static string helpers with a private SplitState class holding start, end, position and count
 * integers.
 */
namespace RaldaZa.Framework.Extension
{
    public static class StringExtension
    {
        private class SplitState
        {
            internal int Start;
            internal int End;
            internal int Position;
            internal int Count;
        }
    }
}
