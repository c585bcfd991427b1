/*
 * Binary tree whose Node type links to a left child and a right child, both hidden from the
 * debugger.
 */
namespace RaldaZa.Framework.Core.Data
{
    using System.Diagnostics;
    using System.Reflection.Emit;

    public class BinaryTree
    {
        private class Node
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private Node left;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private Node right;
        }
    }
}
