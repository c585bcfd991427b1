namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// Keeps two index positions used when navigating custom data.
    /// </summary>
    public class CustomDataCatalog
    {
        private int _listtingPosition;
        private int _materialItemIndex;
    }
}
