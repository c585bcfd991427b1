using QB.Core.Base;
using QB.Model;

namespace QB.Infrastructure
{
    /// <summary>
    /// The documents QB is working on, by kind.
    /// </summary>
    public interface IDocService
    {
        Document GetDoc(QBObject kind);
    }
}
