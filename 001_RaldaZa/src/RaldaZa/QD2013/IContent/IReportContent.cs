namespace RaldaZa.QD2013.IContent
{
    /// <summary>
    /// What a navigation grid gives to a report.
    /// </summary>
    public interface IReportContent
    {
    }
}
