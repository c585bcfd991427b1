namespace RaldaZa.QD2013.Main.Checking
{
    /// <summary>
    /// The mode of an action's model check: NewTime for actions of access 0, for roles whose second
    /// feature is '1' and by default; NewTime1 for the other actions.
    /// </summary>
    public enum DynamicAction
    {
        NewTime,
        NewTime1
    }

    /// <summary>
    /// The check an action's run is dispatched under.
    /// </summary>
    public class ModelCheck
    {
        public DynamicAction DynamicAction { get; set; }
    }
}
