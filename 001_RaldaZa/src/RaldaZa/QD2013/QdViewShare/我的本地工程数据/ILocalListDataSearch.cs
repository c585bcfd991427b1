/*
 * Declares a single operation: run a search with the given parameters.
 */
namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    /// <summary>
    /// 本地工程数据清单的查找：按查找条件查出并显示
    /// </summary>
    public interface ILocalListDataSearch
    {
        void Search(ListDataSearchParam param);
    }
}
