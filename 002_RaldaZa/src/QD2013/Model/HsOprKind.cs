namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 定额换算编辑种类枚举
    /// </summary>
    public enum HsOprKind
    {
        /// <summary>
        /// 空
        /// </summary>
        None = 0,

        /// <summary>
        /// 数量乘以系数
        /// </summary>
        HlSlXs = 1,

        /// <summary>
        /// 单价乘以系数
        /// </summary>
        HlDjXs = 2,

        /// <summary>
        /// 增加定额名称对应子目
        /// </summary>
        AddDeMc = 3,

        /// <summary>
        /// 删除定额名称对应子目
        /// </summary>
        DeleteDeMc = 4,

        /// <summary>
        /// 含量属性编辑
        /// </summary>
        HlPorp = 5,

        /// <summary>
        /// 增加定额消耗量		
        /// </summary>
        AddHl = 6,

        /// <summary>
        /// 定额消耗量替换
        /// </summary>
        ReplaceHl = 7,

        /// <summary>
        /// 定额消耗量换回
        /// </summary>
        UnReplaceHl = 8,

        /// <summary>
        /// 删除定额消耗量
        /// </summary>
        DeleteHl = 9,

        /// <summary>
        /// 增加定额补充子目
        /// </summary>
        AddDeLink = 10,

        /// <summary>
        /// 删除定额补充子目
        /// </summary>
        DeleteDeLink = 11,

        /// <summary>
        /// 手工更新含量属性
        /// </summary>
        ManualUpdateHlProp = 12,

        /// <summary>
        /// 机械台渍换算
        /// </summary>
        JxtzHs = 13,

        /// <summary>
        /// 无重复工作量换算
        /// </summary>
        HsWzgOpr = 14,

        /// <summary>
        /// 单项系数换算
        /// </summary>
        HsDxxsOpr = 15
    }
}
