namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// Names the conversion dialogs compare the workspace with.
    /// </summary>
    public static class ConstObj
    {
        /// <summary>
        /// 分部工程量 workspace kind (IDocumentWorkspace.WsType)
        /// </summary>
        public const string FbGclType = "FBGCL";

        /// <summary>
        /// 2013 清单计价规范 standard codes (FbFxResultInfo.FbBzDm)
        /// </summary>
        public const string QdbzDm2013 = "GB50500-2013";
    }
}
