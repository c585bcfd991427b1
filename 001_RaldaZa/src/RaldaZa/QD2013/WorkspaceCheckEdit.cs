namespace RaldaZa.QD2013
{
    /// <summary>
    /// The workspace's check state: OpenCheck is set when a batch change (五支杆分类) asks for the project to be
    /// checked again.
    /// </summary>
    public class WorkspaceCheckEdit
    {
        public bool OpenCheck { get; set; }
    }
}
