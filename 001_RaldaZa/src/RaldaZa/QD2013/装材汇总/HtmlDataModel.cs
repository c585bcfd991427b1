namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// What a navigation view's page shows: its page file, its title path and the view model it is built from.
    /// </summary>
    public class HtmlDataModel
    {
        public string ViewHtmlFormat { get; set; }

        public string ViewHtmlId { get; set; }

        public string BreadRoute { get; set; }

        public string ViewKey { get; set; }

        public string ViewModelType { get; set; }

        public string ViewModelTypeExpand { get; set; }
    }
}
