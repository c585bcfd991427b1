namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// The tags of the ratio items of a measure fee table.
    /// </summary>
    public static class FyCxSFParserHelper
    {
        public const string BlItemTag_Zhje = "ZHJE";

        public static readonly string[] BlItemTags = new string[] { BlItemTag_Zhje };
    }
}
