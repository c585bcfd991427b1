namespace RaldaZa.QD2013
{
    /// <summary>
    /// A form that shows views, one of them active.
    /// </summary>
    public interface IViewForm
    {
        object GetActiveView();
    }
}
