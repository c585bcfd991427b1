/*
 * Fixed lists of material major classes and minor classes, used together when materials are
 * fetched.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 资材的大类与小类（取库中资材时逐对查询）
    /// </summary>
    public static class MaterialTypes
    {
        public static readonly string[] MaterialTypeArr1 = { "人工", "材料", "机械" };

        public static readonly string[] MaterialTypeArr2 = { "", "消耗材料", "项目设备", "设备摊销" };
    }
}
