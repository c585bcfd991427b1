namespace RaldaZa.QD2013
{
    /// <summary>
    /// The main window's active document, as the batch-replace form reads it.
    /// </summary>
    public static class MainFormDW
    {
        /// <summary>
        /// The active document workspace of the program's window, null when there is none.
        /// </summary>
        public static IDocumentWorkspace ActiveXmDW
        {
            get { return Global.AppWorkspace == null ? null : Global.AppWorkspace.ActiveDocumentWorkspace; }
        }
    }
}
