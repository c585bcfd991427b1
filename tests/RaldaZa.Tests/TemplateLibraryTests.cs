/*
 * Checks that template XML files written into the program's template folder are read back by
 * TemplateDataUtils and offered by the ProjectModuleSelection dialog. Each test writes uniquely
 * named files whose Root element carries ID, Name, PriceModel, SpecialtyName and TemplateKind
 * attributes, runs the code under test, and in finally deletes those files, and the folder too
 * when the test had to create it. The first test also sets the static BasicInfo.SpecialtyName,
 * which filters the listing, and clears it afterwards so other tests do not see it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.Business.Core;
using RaldaZa.QD2013.Business.DataService.DbLibraryServices;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.WorkSpace.Controls;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The shared template library (the template files beside the program) as TemplateDataUtils lists it.
    /// </summary>
    public class TemplateLibraryTests
    {
        [Fact]
        public void TemplateList_HoldsTheLibrarysTemplatesOfTheCurrentSpecialty()
        {
            string folder = DbLibraryService.TemplateFolder;
            // Records whether the folder was absent, so finally removes the folder only when this
            // test made it and leaves an existing library in place.
            bool made = !Directory.Exists(folder);
            Directory.CreateDirectory(folder);
            // A fresh Guid in each name keeps these files from overwriting library templates or
            // files of another run.
            string building = Path.Combine(folder, "t-building-" + Guid.NewGuid().ToString("N") + ".xml");
            string road = Path.Combine(folder, "t-road-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                new XDocument(new XElement("Root", new XAttribute("ID", "A1"), new XAttribute("Name", "建筑主模板"),
                    new XAttribute("PriceModel", "招标计价"), new XAttribute("SpecialtyName", "建筑工程"),
                    new XAttribute("TemplateKind", "主模板"), new XAttribute("PayTaxMode", "一般计税"))).Save(building);
                new XDocument(new XElement("Root", new XAttribute("ID", "B1"), new XAttribute("Name", "市政主模板"),
                    new XAttribute("PriceModel", "招标计价"), new XAttribute("SpecialtyName", "市政工程"),
                    new XAttribute("TemplateKind", "主模板"))).Save(road);
                // The two templates differ only in specialty, so setting 建筑工程 here should leave
                // only A1 in the list.
                BasicInfo.SpecialtyName = "建筑工程";

                var list = TemplateDataUtils.GetTemplateList();

                Assert.Equal(new[] { "建筑主模板" }, list.Select(t => t.Name));
                Assert.Equal("一般计税", list[0].PayTaxMode);
                // Lookup by id is not limited to the current specialty: B1 is found by path even
                // though the list above leaves it out.
                Assert.Equal(road, TemplateDataUtils.GetTemplatePathById("B1"));
                Assert.Equal("市政主模板", TemplateDataUtils.GetTemplateById("B1").Name);
                // An id no file carries gives null rather than an exception.
                Assert.Null(TemplateDataUtils.GetTemplateById("Z9"));
                // The main template is picked by the pair of price model and specialty, so B1
                // comes back even while the current specialty is 建筑工程.
                Assert.Equal("B1", TemplateDataUtils.GetMainTemplateItemId("招标计价", "市政工程"));
            }
            finally
            {
                // Cleared before the files are deleted, so a failing assertion still leaves no
                // specialty behind for later tests.
                BasicInfo.SpecialtyName = null;
                File.Delete(building);
                File.Delete(road);
                // Deletes recursively, because other files may have been written into the folder
                // while the test ran.
                if (made) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TemplateChoice_OffersThePriceModels_ChoosingOneSelectsItsTemplates_AndDoubleClickTakesTheTemplate()
        {
            string folder = DbLibraryService.TemplateFolder;
            bool made = !Directory.Exists(folder);
            Directory.CreateDirectory(folder);
            string tender = Path.Combine(folder, "t-tender-" + Guid.NewGuid().ToString("N") + ".xml");
            string approved = Path.Combine(folder, "t-approved-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                new XDocument(new XElement("Root", new XAttribute("ID", "A1"), new XAttribute("Name", "建筑招标模板"),
                    new XAttribute("PriceModel", "招标计价"), new XAttribute("SpecialtyName", "建筑工程"),
                    new XAttribute("TemplateKind", "主模板"))).Save(tender);
                new XDocument(new XElement("Root", new XAttribute("ID", "C1"), new XAttribute("Name", "建筑审定模板"),
                    new XAttribute("PriceModel", "甲方审定"), new XAttribute("SpecialtyName", "建筑工程"),
                    new XAttribute("TemplateKind", "主模板"))).Save(approved);

                using (var choice = new ProjectModuleSelection())
                {
                    // InitData fills flowLayoutPanel1 with one radio button per price model, in
                    // the order asserted below.
                    choice.InitData();
                    var panel = (FlowLayoutPanel)choice.Controls.Find("flowLayoutPanel1", true).Single();
                    Assert.Equal(new[] { "模板类别・招标计价", "模板类别・甲方审定", "模板类别・中标签约", "模板类别・按定额计价" },
                        panel.Controls.Cast<Control>().Select(c => c.Text));

                    ((RadioButton)panel.Controls["PriceModel1"]).Checked = true;
                    // The button named PriceModel1 is the second one, so it maps to 甲方审定, the
                    // second entry in the panel.
                    Assert.Equal("模板类别・甲方审定", choice.ProjectModuleFilters["PriceModel1"]);
                    // After that choice, only templates whose PriceModel is 甲方审定 remain in the
                    // filtered data.
                    var names = choice.GetFilterDatas().Select(t => t.Name).ToList();
                    Assert.Contains("建筑审定模板", names);
                    Assert.DoesNotContain("建筑招标模板", names);
                    // No white list of templates is set: the list stays empty and every template counts as allowed.
                    Assert.True(choice.AllInRationDirectory);

                    var list = (ListBox)choice.Controls.Find("lbModuleItem", true).Single();
                    // The item is added by hand so the double-click below has a template name to
                    // resolve.
                    list.Items.Add("建筑招标模板");
                    list.SelectedIndex = 0;
                    // OnDoubleClick is protected on Control, so reflection is used to raise the
                    // double-click without a real mouse event.
                    typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(list, new object[] { EventArgs.Empty });
                    // The selected name 建筑招标模板 is resolved back to the path of the file that
                    // declared it.
                    Assert.Equal(tender, choice.GetSelectModulePath());
                }
            }
            finally
            {
                File.Delete(tender);
                File.Delete(approved);
                if (made) Directory.Delete(folder, true);
            }
        }
    }
}
