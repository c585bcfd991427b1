namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// Marks a type that plugs into the program: file types, view expansions.
    /// </summary>
    public interface IExpansion
    {
    }

    /// <summary>
    /// Gives the expansions of one kind that a module brings.
    /// </summary>
    public interface IExpansionFactory<T>
    {
        T[] GetExpansionInstances();
    }
}
