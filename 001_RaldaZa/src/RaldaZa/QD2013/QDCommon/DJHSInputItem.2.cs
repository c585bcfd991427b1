namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// DJHSInput 的摘要说明
    /// </summary>
    public class DJHSInputItem
    {
        /// <summary>
        /// A simple name and value pair stored as text.
        /// </summary>
        private string _name;
        private string _value;
    }
}
