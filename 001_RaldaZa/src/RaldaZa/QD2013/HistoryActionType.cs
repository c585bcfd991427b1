namespace RaldaZa.QD2013
{
    /// <summary>
    /// The kinds of step a document action records in the history.
    /// </summary>
    public enum HistoryActionType
    {
        ExportReport
    }
}
