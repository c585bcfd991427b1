/*
 * Plain data holder for a string value, a boolean flag and an Xh string.
 */
namespace RaldaZa.QD2013.Model.Analyze
{
    public class DefPro
    {
        public string Value { get; set; }
        public bool InVisible { get; set; } 
        public string Xh { get; set; }
    }
}
