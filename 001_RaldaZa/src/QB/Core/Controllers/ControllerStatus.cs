namespace QB.Core.Controllers
{
    /// <summary>
    /// How an evaluation's last run ended.
    /// </summary>
    public enum ControllerStatus
    {
        None,
        Fail
    }
}
