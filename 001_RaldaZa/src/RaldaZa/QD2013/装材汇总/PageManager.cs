namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The page shown: the 装材汇总 page while one is shown, else none.
    /// </summary>
    public class PageManager
    {
        public object CurrentPage
        {
            get { return 装材汇总Form.Shown == null ? null : new 装材汇总Page(装材汇总Form.Shown); }
        }
    }
}
