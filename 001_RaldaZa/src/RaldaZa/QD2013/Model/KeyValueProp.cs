namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A named value a check file (费用项调整's .kzjxml) carries, such as 施工取费专业 (the fee
    /// profession's id) or 施工取费原表.
    /// </summary>
    public class KeyValueProp
    {
        public string Key { get; set; }
        public object Value { get; set; }
    }
}
