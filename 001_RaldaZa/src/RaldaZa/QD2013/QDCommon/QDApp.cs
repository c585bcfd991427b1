namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 配置项所属的片区（CfgItem.FromKind）：ALL 为全部片区，按片区分列的值从 1 起数
    /// </summary>
    public enum QDApp
    {
        ALL = 0,
        JS = 1,
    }
}
