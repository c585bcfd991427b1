using QB.Model;
using Xunit;

namespace RaldaZa.Tests
{
    public class S6_BidEvaluationTests
    {
        [Fact]
        public void DocumentRoot_MarksACalcValueChangedOnlyWhenAStoredValueChanges()
        {
            var root = new DocumentRoot();
            Assert.Null(root.GetCalcValue("控制价"));
            root.SetCalcValue("控制价", 10m);
            root.SetCalcValue("控制价", 10m);
            Assert.Empty(root.CalcChangedHash);
            root.SetCalcValue("控制价", 12.5m);
            Assert.Equal(12.5m, root.GetCalcValue("控制价"));
            Assert.Equal(new[] { "控制价" }, root.CalcChangedHash);
            root.ClearCalcChangedHash();
            Assert.Empty(root.CalcChangedHash);
        }
    }
}
