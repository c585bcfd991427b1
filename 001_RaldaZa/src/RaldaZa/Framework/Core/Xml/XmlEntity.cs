/*
 * Empty abstract base; TEntity must be its own subclass with a parameterless constructor.
 */
using System.Xml;

namespace RaldaZa.Framework.Core.Xml
{
    public abstract class XmlEntity<TEntity> where TEntity : XmlEntity<TEntity>, new()
    {
    }
}
