namespace RaldaZa.QD2013.QdViewShare.Command
{
    /// <summary>
    /// A command of the bill-of-quantities service: unless it is this client's own, it runs only for
    /// a work number or address the service has a record of (IDataProvider.GetOnlyByCommand).
    /// </summary>
    public abstract class QdCommand : AppWorkspaceAction
    {
    }
}
