namespace RaldaZa.QD2013.TemplateCenter
{
    /// <summary>
    /// 导航树表一行的种类（sys_nodeType 的数值）：1 分组，2 定额（子节点），3 字典项
    /// </summary>
    public enum TemplateNodeTypeEnum
    {
        ltGroupNode = 1,
        ltSonNode = 2,
        LtDictionary = 3
    }
}
