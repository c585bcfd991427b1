using System;
using RaldaZa.QD2013.取费设置;
using RaldaZa.QD2013.费用编辑.Expansions;
using Xunit;

namespace RaldaZa.Tests
{
    public class S5_ModuleViewsTests
    {
        [Fact]
        public void UnitPriceTableCopyExpansion_NamesItselfAndSuppliesNoPage()
        {
            var expansion = new 综合单价();

            Assert.Null(expansion.GenerateControl());
            Assert.Equal("单价表复制", expansion.Name);
        }

        [Fact]
        public void ImportCloudTemplate_WithoutAConfiguredCloudEndpoint_CannotBeOpened()
        {
            // The form's cloud client reads its endpoint from the configuration entry
            // "WSUserYunSoap"; the program's configuration names none, so nothing is called.
            Assert.ThrowsAny<InvalidOperationException>(() => new ImportCloudTemplate());
        }
    }
}
