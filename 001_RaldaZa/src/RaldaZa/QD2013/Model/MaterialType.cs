namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 消耗量的材料种类（HLItem.MaterialType 的值）
    /// </summary>
    public enum MaterialType
    {
        普通 = 0,
        归类内容 = 1,
        涨价远程 = 2,
    }
}
