namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// A use of a library material (通用项): its name and value.
    /// </summary>
    public class TyItem
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
