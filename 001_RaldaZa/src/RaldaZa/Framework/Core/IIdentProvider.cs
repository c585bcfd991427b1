/*
 * Lets callers read a numeric ident from objects so the highest one can be found.
 */
namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 提供对象的编号(如名称中的序号)，用于取最大编号
    /// </summary>
    public interface IIdentProvider
    {
        int GetIdent();
    }
}
