using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The fee area followed again (session 9): the fee tables, the fee commands and the formula
    /// evaluator CalcEngine as its callers use it.
    /// </summary>
    public class S9_FeeTests
    {
        [Fact]
        public void CalcEngine_RoundUpAndDown_TakeTheValueAsWritten()
        {
            var ce = new CalcEngine.CalcEngine();
            Assert.Equal(4.35, ce.Evaluate("ROUNDDOWN(4.35, 2)"));
            Assert.Equal(2.2, ce.Evaluate("ROUNDUP(2.2, 2)"));
        }
    }
}
