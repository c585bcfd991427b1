using System;
using System.IO;
using System.Linq;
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

        [Fact]
        public void ProjectFile_SavedAndOpened_KeepsItsFlagsAndAddsNoEmptyItems()
        {
            // Flags were written as "True"/"False", which the reader takes only as numbers: they came
            // back unset, and each one read on a list (bill items, lines) added an empty item to it.
            RaldaZa.QD2013.AppStart.Init(null);
            string path = Path.Combine(Path.GetTempPath(), "raldaza-flags-" + Guid.NewGuid().ToString("N") + ".gcwj");
            var document = new Document(path) { GcInfo = new GcInfo { PrName = "标志" }, IsCheck = true };
            try
            {
                Assert.True(document.SaveTo(path));
                Document opened = DocumentUtils.Load(path);
                Assert.True(opened.IsCheck);
                Assert.Empty(opened.XmItems);
                Assert.DoesNotContain(null, document.XmItems);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
