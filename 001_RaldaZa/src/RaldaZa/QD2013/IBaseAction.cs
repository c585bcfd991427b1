namespace RaldaZa.QD2013
{
    /// <summary>
    /// What every action has: the name of the command it performs (its CmdAttribute name, set by
    /// ActionUtils when the action is found by name).
    /// </summary>
    public interface IBaseAction
    {
        string CmdName { get; set; }
    }
}
