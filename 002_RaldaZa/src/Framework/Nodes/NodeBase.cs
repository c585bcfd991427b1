namespace RaldaZa.Framework.Nodes.Base
{
    /// <summary>
    /// Base of the framework's tree nodes.
    /// </summary>
    internal abstract class NodeBase
    {
    }
}
