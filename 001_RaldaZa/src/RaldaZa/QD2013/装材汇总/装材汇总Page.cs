namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The 装材汇总 page as the navigation views see it: the 装材汇总 view shown.
    /// </summary>
    public class 装材汇总Page
    {
        public 装材汇总Page(装材汇总Form form)
        {
            this.Form = form;
        }

        public 装材汇总Form Form { get; private set; }
    }
}
