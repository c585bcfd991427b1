namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// Constants of the base data.
    /// </summary>
    public static class CConstant
    {
        public static class DbConst
        {
            /// <summary>
            /// The category (CLLB) of a ration's own price (定额) and of an auxiliary conversion (辅助), whose price a line
            /// price change replaces.
            /// </summary>
            public const string BaseDataItem_All_CLLB_DEFine = "定额";
            public const string BaseDataItem_All_CLLB_COM = "辅助";
        }
    }
}
