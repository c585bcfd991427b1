/*
 * Opens the unit-project settings form modally for a unit made two levels under a new project.
 * Because ShowDialog blocks until the form closes, a 50 ms timer does the work: its tick waits
 * until the form is visible, stops itself so it runs once, and reads the pay-tax text, the chosen
 * template's name and whether cboXXJ is enabled. It then types a name and clicks OK, and the test
 * checks those values and the form's MC.
 */
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The unit-project settings window (单位工程配置) on a project made by 新建工程.
    /// </summary>
    public class UnitProjectSettingsTests
    {
        [Fact]
        public void UnitSettingsWindow_ShowsTheProjectsPayTaxModeAndFirstTemplate_AndTheNameTyped_ClosesWithOk()
        {
            Document document = TemplateProjectTests.NewProject();
            var dwgc = (Dwgc)document.Add().Add();
            var form = new DWGCConfigForm(dwgc);
            string payTaxMode = null, template = null;
            bool infoPriceEnabled = true;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (!form.Visible) return;
                    timer.Stop();
                    payTaxMode = form.Controls.Find("txtPayTaxMode", true).Single().Text;
                    template = ((RaldaZa.QD2013.TemplateCenter.TemplateInfoItem)form.Controls.Find("cboZJMB", true).OfType<ComboBox>().Single().SelectedItem).Name;
                    infoPriceEnabled = form.Controls.Find("cboXXJ", true).Single().Enabled;
                    form.Controls.Find("edtMC", true).Single().Text = "土建工程";
                    form.Controls.Find("btnOk", true).OfType<Button>().Single().PerformClick();
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }

            Assert.Equal("一般计税", payTaxMode);
            Assert.Equal("默认", template);
            Assert.False(infoPriceEnabled);
            Assert.Equal("土建工程", form.MC);
        }
    }
}
