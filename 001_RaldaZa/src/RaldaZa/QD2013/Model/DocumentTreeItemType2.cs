namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程文件的种类 (the consumption commands read it off a line: HLItem.DocTempType)
    /// </summary>
    public enum DocumentTreeItemType2
    {
        投标报价,
        清单控制价,
        竣工结算,
        清单标底,
        双控指标,
        分部分项,
        登录,
    }
}
