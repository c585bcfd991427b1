namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// The kinds of a CommonJournal entry.
    /// </summary>
    public enum JournalType
    {
        OperatingResult = 0,
        OperatingResultWarring = 1,
    }
}
