using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Business.Core;
using RaldaZa.QD2013.Business.DataService.DbLibraryServices;
using RaldaZa.QD2013.TemplateCenter;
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
            bool made = !Directory.Exists(folder);
            Directory.CreateDirectory(folder);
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
                BasicInfo.SpecialtyName = "建筑工程";

                var list = TemplateDataUtils.GetTemplateList();

                Assert.Equal(new[] { "建筑主模板" }, list.Select(t => t.Name));
                Assert.Equal("一般计税", list[0].PayTaxMode);
                Assert.Equal(road, TemplateDataUtils.GetTemplatePathById("B1"));
                Assert.Equal("B1", TemplateDataUtils.GetMainTemplateItemId("招标计价", "市政工程"));
            }
            finally
            {
                BasicInfo.SpecialtyName = null;
                File.Delete(building);
                File.Delete(road);
                if (made) Directory.Delete(folder, true);
            }
        }
    }
}
