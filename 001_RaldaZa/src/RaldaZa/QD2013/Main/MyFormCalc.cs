namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// Calculation of the active workspace after the lock's licence was read (AppWorkspace.DoCheckLockIdent).
    /// </summary>
    public class MyFormCalc
    {
        private readonly IBaseWorkspace _workspace;

        public MyFormCalc(IBaseWorkspace workspace)
        {
            _workspace = workspace;
        }

        /// <summary>
        /// The licence read from the lock becomes the current one, and the active document is calculated
        /// again under it.
        /// </summary>
        public void CaleSingleSetting(IdentInfo identInfo)
        {
            ClientData.CurrentLockIdent = identInfo;
            IDocumentWorkspace documentWorkspace = _workspace as IDocumentWorkspace;
            if (documentWorkspace != null && documentWorkspace.Document != null)
            {
                documentWorkspace.Calcer.CalcProject(true);
            }
        }
    }
}
