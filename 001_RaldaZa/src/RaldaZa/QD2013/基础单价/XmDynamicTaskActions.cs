namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// 动态任务的动作名：任务面板把它作为工作区消息发出（查找清单的组装定额）
    /// </summary>
    public static class QDataGet
    {
        public const string Name = "QDataGet";
    }

    /// <summary>
    /// 查找组装定额材料超消耗
    /// </summary>
    public static class QdTzDyMatch
    {
        public const string Name = "QdTzDyMatch";
    }

    /// <summary>
    /// 查找组装定额组价方式匹配
    /// </summary>
    public static class QdTzDyParse
    {
        public const string Name = "QdTzDyParse";
    }

    /// <summary>
    /// 查找子目定额材料超消耗
    /// </summary>
    public static class QdZyDyMatch
    {
        public const string Name = "QdZyDyMatch";
    }

    /// <summary>
    /// 查找子目定额组价方式匹配
    /// </summary>
    public static class QdZyDyParse
    {
        public const string Name = "QdZyDyParse";
    }
}
