// Stand-in for the strobo library's code pattern (strobo.Bhs.StringPattern): a pattern over a whole code, where
// '*' stands for any run of characters and '?' for one character; every other character stands for itself.
using System.Text;
using System.Text.RegularExpressions;

namespace strobo.Bhs
{
    public class StringPattern
    {
        private readonly Regex _regex;

        public StringPattern(string pattern)
        {
            var text = new StringBuilder("^");
            foreach (var c in pattern ?? string.Empty)
            {
                if (c == '*')
                    text.Append(".*");
                else if (c == '?')
                    text.Append('.');
                else
                    text.Append(Regex.Escape(c.ToString()));
            }
            _regex = new Regex(text.Append('$').ToString(), RegexOptions.Singleline);
        }

        public bool IsMatch(string text)
        {
            return text != null && _regex.IsMatch(text);
        }
    }
}
