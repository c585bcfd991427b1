using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.问题分析;
using RaldaZa.QD2013.QdViewShare.费用项调整.Services.Comparers;
using Xunit;

namespace RaldaZa.Tests
{
    public class S5_SharedViewsTests
    {
        [Fact]
        public void RealNameDialog_WithIdentities_ShowsTheFirstIdentitysName()
        {
            var idents = new Dictionary<string, MyIdentInfo>
            {
                { "锁一", new MyIdentInfo { Mc = "甲公司" } },
                { "锁二", new MyIdentInfo { Mc = "乙公司" } },
            };
            using (var dialog = new SetRealNameInfo(idents, "手填名称"))
            {
                Assert.Equal("甲公司", dialog.RealName);
            }
            // Without identities it keeps the given name.
            using (var dialog = new SetRealNameInfo(new Dictionary<string, MyIdentInfo>(), "手填名称"))
            {
                Assert.Equal("手填名称", dialog.RealName);
            }
        }

        [Fact]
        public void RealNameDialog_OkWithAnIdentity_ClosesWithOk()
        {
            var idents = new Dictionary<string, MyIdentInfo> { { "锁一", new MyIdentInfo { Mc = "甲公司" } } };
            using (var dialog = new SetRealNameInfo(idents, ""))
            {
                typeof(SetRealNameInfo).GetMethod("btnOk_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { null, System.EventArgs.Empty });
                Assert.Equal(System.Windows.Forms.DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void FeeListComparer_DifferentCounts_ReportsCountFirst()
        {
            var comparer = new FyItemsComparer();
            var differences = comparer.CalculateDifferences(new List<FyItem> { new FyItem() }, new List<FyItem>()).ToList();
            Assert.Equal("Count", differences[0].MemberPath);
            Assert.Equal("1", differences[0].Value1);
            Assert.Equal("0", differences[0].Value2);
            Assert.Contains(differences.Skip(1), d => d.DifferenceType == ObjectsComparer.DifferenceTypes.NumberOfElementsMismatch);
        }
    }
}
