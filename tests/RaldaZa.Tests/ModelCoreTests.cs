/*
 * Checks HelpClass.SwitchToChinese, which writes an integer as plain digits, 小写汉字 or 大写汉字
 * depending on the NumberType it is given.
 */
using RaldaZa.QD2013.Core;
using Xunit;

namespace RaldaZa.Tests
{
    public class ModelCoreTests
    {
        [Fact]
        public void SwitchToChinese_WritesFeatureNumbers()
        {
            Assert.Equal("12", HelpClass.SwitchToChinese(12, NumberType.数字));
            // With 小写汉字, 12 becomes 十二 without a leading 一, while 大写汉字 keeps 壹 before 拾.
            Assert.Equal("十二", HelpClass.SwitchToChinese(12, NumberType.小写汉字));
            Assert.Equal("壹拾贰", HelpClass.SwitchToChinese(12, NumberType.大写汉字));
            // A gap of one or more places is written as a single zero.
            Assert.Equal("一百〇五", HelpClass.SwitchToChinese(105, NumberType.小写汉字));
            Assert.Equal("一万〇五", HelpClass.SwitchToChinese(10005, NumberType.小写汉字));
            // A negative number is written as 负 followed by the words for its magnitude, so -3
            // gives 负三.
            Assert.Equal("负三", HelpClass.SwitchToChinese(-3, NumberType.小写汉字));
        }
    }
}
