using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Business.DataService.DbLibraryServices
{
    /// <summary>
    /// 共享模板库: the template files kept on this machine, one XML file each (root element Root,
    /// with ID, Name, PriceModel, SpecialtyName, TemplateKind, PayTaxMode, Ver, Ration attributes),
    /// under SystemData/Template beside the program.
    /// </summary>
    public class DbLibraryService
    {
        public static string TemplateFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "Template"); }
        }

        /// <summary>
        /// The templates of the library, in the order of their file names; none when the folder is
        /// missing.
        /// </summary>
        public List<BaseLibrary> GetShareTemplateLibrary()
        {
            var result = new List<BaseLibrary>();
            if (!Directory.Exists(TemplateFolder))
                return result;
            foreach (var file in Directory.GetFiles(TemplateFolder, "*.xml", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                XElement root = XDocument.Load(file).Root;
                if (root == null)
                    continue;
                result.Add(new BaseLibrary
                {
                    ID = (string)root.Attribute("ID"),
                    Name = (string)root.Attribute("Name"),
                    ValuModel = (string)root.Attribute("PriceModel"),
                    Specialty = (string)root.Attribute("SpecialtyName"),
                    TemplateKind = (string)root.Attribute("TemplateKind"),
                    PayTaxMode = (string)root.Attribute("PayTaxMode"),
                    Ver = (string)root.Attribute("Ver"),
                    Ration = (string)root.Attribute("Ration"),
                    Path = file,
                    FolderName = Path.GetFileName(Path.GetDirectoryName(file))
                });
            }
            return result;
        }

        /// <summary>
        /// The template of the given ID, or null.
        /// </summary>
        public BaseLibrary GetBaseLibraryById(string id)
        {
            return GetShareTemplateLibrary().FirstOrDefault(p => p.ID == id);
        }
    }
}
