/*
 * A contract with one call that acts on a given DekwDocument.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额勘误查找：为工程重新读取勘误记录
    /// </summary>
    public interface IDekwSearchCommand
    {
        void Execute(DekwDocument document);
    }
}
