namespace RaldaZa.QD2013.装材汇总.Actions
{
    /// <summary>
    /// 装材汇总窗体中的操作
    /// Commands without a body of their own are carried out by the 装材汇总Form that offers them
    /// (see DocumentViewExpansionAction.PerformAction).
    /// </summary>
    public abstract class ZchzViewAction : DocumentViewExpansionAction<装材汇总Form>
    {
    }
}
