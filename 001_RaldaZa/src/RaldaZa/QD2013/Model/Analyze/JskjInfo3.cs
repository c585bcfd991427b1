/*
 * Carries a key string alongside the jskj and jskjz strings, with no logic.
 */
namespace RaldaZa.QD2013.Model.Analyze
{
    public class JskjInfo3
    {
        public string key { get; set; }
        public string jskj { get; set; }
        public string jskjz { get; set; }
    }
}
