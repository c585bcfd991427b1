/*
 * Drives the AddFXGCForm dialog for a sub-item work in a new project, with a WinForms timer
 * clicking 新增 and then OK once the modal dialog shows. The test then expects the work's extension
 * to switch from .xmp to .cpc, and 分项1.xmp beside the project file to be replaced by 分项1.cpc.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The sub-item work (分项工程) windows on a project made by 新建工程.
    /// </summary>
    public class SubItemWorkFormsTests
    {
        [Fact]
        public void AddSubItemWorkForm_NewAndOk_KeepsAnEmptyXmpSubItemWorkAsACpcFileBesideTheProject()
        {
            Document document = TemplateProjectTests.NewProject();
            var fxgc = (Fxgc)document.Add().Add().Add();
            fxgc.Name = "分项1";
            fxgc.ProjectFileExt = ".xmp";
            string folder = Path.Combine(Path.GetTempPath(), "raldaza-fxgc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            document.FileName = Path.Combine(folder, "工程" + FileExtension.Document_Ex);
            // An empty .xmp named after the work sits in the project's folder, so there is a file
            // to replace.
            File.WriteAllText(Path.Combine(folder, "分项1.xmp"), "");
            try
            {
                var form = new AddFXGCForm(fxgc);
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // ShowDialog blocks but keeps pumping messages, so the tick runs inside
                        // it. Ticks before the dialog is visible are ignored, and Stop keeps the
                        // clicks from repeating.
                        if (!form.Visible) return;
                        timer.Stop();
                        form.Controls.OfType<Button>().Single(b => b.Text == "新增").PerformClick();
                        form.Controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                    };
                    timer.Start();
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                }

                Assert.Equal(".cpc", fxgc.ProjectFileExt);
                Assert.False(File.Exists(Path.Combine(folder, "分项1.xmp")));
                Assert.True(File.Exists(Path.Combine(folder, "分项1.cpc")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
