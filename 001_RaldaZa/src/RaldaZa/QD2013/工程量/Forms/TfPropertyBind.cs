namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// 标准土方: the values the earthwork window binds to the project.
    /// </summary>
    public static class TfPropertyBind
    {
        /// <summary>
        /// The window writes its values into the project's items as it goes and keeps no binding of
        /// its own, so there is nothing more to save when it closes.
        /// </summary>
        public static void SaveBinding(IDocumentWorkspace workspace, int kind)
        {
        }
    }
}
