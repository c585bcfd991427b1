using System.Linq;
using RaldaZa.Framework.Extension;
using Xunit;

namespace RaldaZa.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void SimpleExpression_ListsAndReplacesVariables_ButNotReservedNames()
        {
            const string text = "${a.b}+${year}*${c}";
            Assert.Equal(new[] { "a.b", "c" }, text.GetVarsEx().ToArray());
            var result = text.ReplaceVarEx((string name, ref string value) => { value = name == "a.b" ? "2" : null; return value != null; });
            Assert.Equal("2+${year}*", result);
        }
    }
}
