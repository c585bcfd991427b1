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

        [Fact]
        public void NegativeDeviationList_NamesWhatAnInvalidBidderLacks()
        {
            var bidder = new QB.Core.DataModels.BJBidderCompareDataModel { Name = "甲", IsValid = false };
            bidder.ResultTypeName = QB.Core.DataModels.AmountCompareType.GCLQDQKTBR.ToString();
            Assert.Equal("投标单位:甲,工程量清单缺失", bidder.GetAllNotValidModel());
            bidder.ResultTypeName = "报价为空";
            Assert.Equal("投标单位:甲,说明:报价为空", bidder.GetAllNotValidModel());
            bidder.IsValid = true;
            Assert.Equal(string.Empty, bidder.GetAllNotValidModel());
        }
    }
}
