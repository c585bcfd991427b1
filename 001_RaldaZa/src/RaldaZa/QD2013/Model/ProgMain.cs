namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The running program's settings the model reads.
    /// </summary>
    public class ProgMain
    {
        /// <summary>
        /// The program itself.
        /// </summary>
        public static ProgMain Program { get; } = new ProgMain();

        /// <summary>
        /// 费用标准 the program works with (the rule of a catalog's default Mbfy fee table, see
        /// GcCatalog.GetDefaultTable and GetRealRation); empty until set.
        /// </summary>
        public string RatingSystem { get; set; } = string.Empty;
    }
}
