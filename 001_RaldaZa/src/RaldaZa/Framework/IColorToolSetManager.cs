namespace RaldaZa.Framework
{
    /// <summary>
    /// The global manager of the user's own tool sets.
    /// </summary>
    public interface IColorToolSetManager
    {
    }
}
