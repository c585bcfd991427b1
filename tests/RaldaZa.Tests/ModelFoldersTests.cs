using RaldaZa.QD2013.Model.工具类;
using Xunit;

namespace RaldaZa.Tests
{
    public class ModelFoldersTests
    {
        [Fact]
        public void BhInRange_EndWithoutPrefixTakesTheBeginPrefix()
        {
            // "X3-5" as Range splits it: the end "5" means X5.
            Assert.True(FuncUtils.BhInRange("X3", "5", "X4"));
            Assert.True(FuncUtils.BhInRange("X3", "5", "x5"));
            Assert.False(FuncUtils.BhInRange("X3", "5", "X6"));
            Assert.False(FuncUtils.BhInRange("X3", "5", "Y4"));
        }

        [Fact]
        public void BhInRange_ComparesTheNumbersAsNumbers()
        {
            Assert.True(FuncUtils.BhInRange("X3", "X12", "X10"));
            Assert.False(FuncUtils.BhInRange("X3", "X12", "X2"));
            Assert.True(FuncUtils.BhInRange("X3", "X3", "X3"));
            Assert.False(FuncUtils.BhInRange(null, "X3", "X3"));
        }
    }
}
