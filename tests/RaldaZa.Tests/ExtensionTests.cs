using RaldaZa.QD2013.Excel.Core;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Excel row matching (CDataRow.MatchValues), which reads its values through the
    /// null-safe string extensions.
    /// </summary>
    public class ExtensionTests
    {
        private static CDataRow Row(string ident, string code, string name)
        {
            var row = new CDataRow { Ident = ident };
            if (code != null) row.AddValue("Code", code);
            if (name != null) row.AddValue("Name", name);
            return row;
        }

        [Fact]
        public void RowsWithTheSameCodeAndNameMatchIgnoringSurroundingSpaces()
        {
            Assert.True(Row("1", " 010101 ", "土方 ").MatchValues(Row("2", "010101", " 土方")));
            // A row with a blank ident never matches; nor does one whose code the other row lacks.
            Assert.False(Row("  ", "010101", "土方").MatchValues(Row("2", "010101", "土方")));
            Assert.False(Row("1", "010101", null).MatchValues(Row("2", null, null)));
        }
    }
}
