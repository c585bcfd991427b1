/*
 * Generic base where TEntity must subclass XmlEntity<TEntity> and have a parameterless
 * constructor.
 */
namespace RaldaZa.Framework.Core.Xml
{
    public abstract class XmlEntity<TEntity> where TEntity : XmlEntity<TEntity>, new()
    {
    }
}
