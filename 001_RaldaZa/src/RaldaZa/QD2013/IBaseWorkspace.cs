namespace RaldaZa.QD2013
{
    /// <summary>
    /// What the application workspace and the document workspaces have in common: either is handed
    /// on as the workspace an operation runs in.
    /// </summary>
    public interface IBaseWorkspace
    {
    }
}
