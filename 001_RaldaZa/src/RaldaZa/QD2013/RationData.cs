namespace RaldaZa.QD2013
{
    /// <summary>
    /// 定额数据: one ration as the ration navigation and the document workspace hand it over
    /// (IDocumentWorkspace.GetFullRation gives the full base rations of a code). Its fields come
    /// in with the callers that read them.
    /// </summary>
    public class RationData
    {
    }
}
