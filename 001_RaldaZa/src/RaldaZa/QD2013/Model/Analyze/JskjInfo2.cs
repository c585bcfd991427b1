/*
 * Carries a pair of strings, jskj and jskjz, with no logic.
 */
namespace RaldaZa.QD2013.Model.Analyze
{
    public class JskjInfo2
    {
        public string jskj { get; set; }
        public string jskjz { get; set; }
    }
}
