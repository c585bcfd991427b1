namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// A field of the project: its title and id.
    /// </summary>
    public class JAField
    {
        public string FieldTitle { get; set; }

        public string IID { get; set; }
    }
}
