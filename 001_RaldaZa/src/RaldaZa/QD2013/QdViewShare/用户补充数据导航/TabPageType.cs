namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 工程目录节点所在的页
    /// </summary>
    public enum TabPageType
    {
        QdMaterial
    }
}
