namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// Field rules of the conversion dialogs.
    /// </summary>
    public static class UField
    {
        /// <summary>
        /// 是否简易计税 (商业/小规模): the project calculates by the simple tax mode
        /// </summary>
        public static bool IsSxbz(FbFxResultInfo info)
        {
            return info != null && info.DqZzfs == "简易计税法";
        }
    }
}
