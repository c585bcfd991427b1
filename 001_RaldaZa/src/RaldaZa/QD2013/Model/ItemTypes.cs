namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 行的种类 (the values XmItem.ItemType gives): the kinds the batch ration replacement works on.
    /// </summary>
    public static class ItemTypes
    {
        /// <summary> 措施项目清单: a bill that stands under no other item </summary>
        public const string XMCSF = "清单综合单价";

        /// <summary> 分部分项清单下的行 (a ration under a bill) </summary>
        public const string FBFXQDX = "行";
    }
}
