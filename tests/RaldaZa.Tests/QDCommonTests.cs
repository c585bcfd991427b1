using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.UIControl;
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
            Assert.False(File.Exists(file));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(file, "<OtherSoftWareMatchConfig><XxjRegex>\\[(\\w+)\\]</XxjRegex></OtherSoftWareMatchConfig>");

                OtherSoftWareMatchConfig read = OtherSoftWareMatchHelper.LoadData();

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

        [Fact]
        public void CxSplitter_AMoveBelowTheMinimumSizeLeavesTheControlAsItWas()
        {
            using (var parent = new Panel { Width = 600, Height = 400 })
            {
                var left = new Panel { Name = "left", Dock = DockStyle.Left, Width = 200 };
                var splitter = new cxSplitter { Dock = DockStyle.Left, AssociatedControl = "left", DefaultMinSize = new System.Drawing.Size(120, 80) };
                parent.Controls.Add(splitter);
                parent.Controls.Add(left);
                MethodInfo moving = typeof(cxSplitter).GetMethod("OnSplitterMoving", BindingFlags.Instance | BindingFlags.NonPublic);
                MethodInfo moved = typeof(cxSplitter).GetMethod("OnSplitterMoved", BindingFlags.Instance | BindingFlags.NonPublic);

                moving.Invoke(splitter, new object[] { new SplitterEventArgs(0, 0, 0, 100) });
                moved.Invoke(splitter, new object[] { new SplitterEventArgs(0, 0, 0, 100) });
                Assert.Equal(200, left.Width);

                moving.Invoke(splitter, new object[] { new SplitterEventArgs(0, 0, 0, 150) });
                moved.Invoke(splitter, new object[] { new SplitterEventArgs(0, 0, 0, 150) });
                Assert.Equal(150, left.Width);
            }
        }
    }
}
