using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// Fills the filing forms: the values handed with each form (DOC first, XLS second) and those
    /// set on their own; each form is saved as its values, one "name\tvalue" line each.
    /// </summary>
    public class Core
    {
        private readonly List<Dictionary<string, string>> forms = new List<Dictionary<string, string>>();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void FillWithExcel(string templatePath, Dictionary<string, string> data)
        {
            forms.Add(data ?? new Dictionary<string, string>());
        }

        public void FillWithExcel(Stream template, Dictionary<string, string> data)
        {
            forms.Add(data ?? new Dictionary<string, string>());
        }

        public void SetValue(string name, string value)
        {
            values[name] = value;
        }

        /// <summary>The DOC form (the first filled).</summary>
        public void SaveToFile(string path)
        {
            Save(path, forms.FirstOrDefault());
        }

        /// <summary>The XLS form (the second filled).</summary>
        public void SaveToWorkbookFile(string path)
        {
            Save(path, forms.Skip(1).FirstOrDefault());
        }

        private void Save(string path, Dictionary<string, string> data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var pair in (data ?? new Dictionary<string, string>()).Concat(values))
                sb.Append(pair.Key).Append('\t').Append(pair.Value).AppendLine();
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }
    }
}
