namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// Kinds of the template rows of the 其它 group (AddDefaultFeeFrm).
    /// </summary>
    public static class NetToolDB
    {
        /// <summary>安全文明施工费's rows share one tab.</summary>
        public static bool IsAqwmsgfItem(QtxmXxFyTable item)
        {
            return item != null && item.SFZK == "其它" && item.XMMC != null && item.XMMC.Contains("安全文明施工");
        }

        /// <summary>The other rows of the 其它 group each get a tab of their own.</summary>
        public static bool IsDetailItem(QtxmXxFyTable item)
        {
            return item != null && item.SFZK == "其它" && !IsAqwmsgfItem(item);
        }

        /// <summary>Whether a category of the list has the code.</summary>
        public static bool ContainsCode(RaldaZa.QD2013.Model.ProjectCategoryList list, string code)
        {
            return list.Exists(c => c.Code == code);
        }
    }
}
