/*
 * Checks that OtherSoftWareMatchHelper.LoadData reads OtherSoftWareMatch.xml from a useConfig
 * folder beside the assembly. Each regex the file names is taken from the file, each one it omits
 * keeps its built-in pattern, and deleting the file brings every built-in pattern back.
 */
using System.IO;
using System.Text.RegularExpressions;
using RaldaZa.QD2013.QDCommon;
using Xunit;

namespace RaldaZa.Tests
{
    public class QDCommonTests
    {
        [Fact]
        public void OtherSoftWareMatchHelper_ReadsTheConfigFileBesideTheProgram()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(OtherSoftWareMatchHelper).Assembly.Location), "useConfig");
            string file = Path.Combine(dir, "OtherSoftWareMatch.xml");
            // The test writes and then deletes this file, so it refuses to run where one already
            // exists rather than destroy it.
            Assert.False(File.Exists(file));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(file, "<OtherSoftWareMatchConfig><XxjRegex>\\[(\\w+)\\]</XxjRegex></OtherSoftWareMatchConfig>");

                OtherSoftWareMatchConfig read = OtherSoftWareMatchHelper.LoadData();

                // Backslashes need no escaping in XML text, so the pattern comes back exactly as
                // the file spells it.
                Assert.Equal(@"\[(\w+)\]", read.XxjRegex.ToString());
                Assert.Equal("a1", read.XxjRegex.Match("x[a1]y").Groups[1].Value);
                // A regex the file leaves out keeps its built-in pattern: "{+" or "{=" before the
                // first word, which is group 1.
                Assert.Equal("abc", read.JxtbRegex.Match("x{+abc def@}").Groups[1].Value);
                Assert.Equal("abc", read.WjtzRegex.Match("x{=abc@}").Groups[1].Value);
            }
            finally
            {
                File.Delete(file);
            }
            // Without the file the built-in patterns apply.
            Assert.Equal("<NamingConstruction>(.*?)</NamingConstruction>", OtherSoftWareMatchHelper.LoadData().CxXxjRegex.ToString());
        }
    }
}
