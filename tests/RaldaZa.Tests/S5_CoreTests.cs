using System;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    public class S5_CoreTests
    {
        [Fact]
        public void FeeItem_DeepClone_KeepsTheExtensionValuesItsPublicMembersCarry()
        {
            // The save path writes a fee item's public members; BH and FLBL are kept in the element's
            // extension values and come back through their setters. BL, DJ and SL are [XmlIgnore].
            var item = new FyItem { BH = "F01", FLBL = "3.5", JSS = "RGF+CLF" };
            item.DJ = 12;
            var copy = (FyItem)item.DeepClone();
            Assert.Equal("F01", copy.BH);
            Assert.Equal("3.5", copy.FLBL);
            Assert.Equal("RGF+CLF", copy.JSS);
            Assert.Equal(0, copy.DJ);

            // An item whose FLBL was never set is saved too.
            Assert.Equal("F02", ((FyItem)new FyItem { BH = "F02" }.DeepClone()).BH);
        }
    }
}
