namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The comparison-result file a project may be fixed to (HasConFile); such a project takes no
    /// ration adjustment.
    /// </summary>
    public class XghtzFileInfo
    {
        public bool HasConFile { get; set; }
    }
}
