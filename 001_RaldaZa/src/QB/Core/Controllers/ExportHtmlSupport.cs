using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using QB.Core.Services;
using QB.Infrastructure.Modules.Applications.Services;
using QB.Model;

namespace QB.Model
{
    /// <summary>A project's calculation settings for an export.</summary>
    [Serializable]
    public class ProjectCalcSettings
    {
        public string Location { get; set; }
        public DateTime? AdjustmentDate { get; set; }
        public bool IsSettleAndAjust { get; set; }
        public bool IsContruTax { get; set; }
        public int C6prec { get; set; } = 4;
        public int C6locate { get; set; } = 1;
        public int TBC6prec { get; set; } = 4;
        public int TBC6locate { get; set; } = 1;
        public double MergeRate { get; set; }
    }

    /// <summary>The project's C parameters (C1…) and the copy an export keeps of them.</summary>
    [Serializable]
    public class ProjectCModel
    {
        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();
        public Dictionary<string, string> Saved { get; } = new Dictionary<string, string>();

        /// <summary>Keeps a copy of the current values.</summary>
        public void CCopy()
        {
            Saved.Clear();
            foreach (var pair in Values)
                Saved[pair.Key] = pair.Value;
        }
    }

    /// <summary>An image a document carries (its company logo, …).</summary>
    [Serializable]
    public class DocumentImage
    {
        public string name { get; set; }
        public byte[] data { get; set; }
    }

    /// <summary>A named parameter of a document (C4: the project summary, …).</summary>
    [Serializable]
    public class DocumentParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

}

namespace QB.Core.Services
{
    /// <summary>The code version an export writes (默认, 标准, 工单, 英文).</summary>
    public enum CodeVersion
    {
        默认,
        标准,
        工单,
        英文
    }

    /// <summary>A choice of the HTML export settings.</summary>
    [Serializable]
    public class ExportOption
    {
        public bool Checked { get; set; }
    }

    /// <summary>The report layout an HTML export uses: English, 清单 (QingLiang), standard codes (checkBox1), keep own summary (checkBox2).</summary>
    [Serializable]
    public class ExportBGTemplate
    {
        public bool IsEnglish { get; set; }
        public bool IsQingLiang { get; set; }
        public ExportOption checkBox1 { get; set; } = new ExportOption();
        public ExportOption checkBox2 { get; set; } = new ExportOption();
    }

    /// <summary>The HTML export settings of a project.</summary>
    [Serializable]
    public class ExportHTMLSetting
    {
        public ExportBGTemplate ExportBGTemplateCol_C { get; set; } = new ExportBGTemplate();
    }

    public static class ImageExtension
    {
        /// <summary>The name of a document's company-logo image.</summary>
        public const string s_COMPLOGO = "COMPLOGO";
    }
    /// <summary>Kinds of the projects an evaluation runs for.</summary>
    public enum ProjectTypes
    {
        None,
        Building,
        Installation
    }

    /// <summary>When a calculation runs (ExportHTML: before an HTML export).</summary>
    public enum Phases
    {
        Open,
        Save,
        ExportHTML
    }

    /// <summary>A running program a value is read from (its environment variables).</summary>
    public class HostProcess
    {
        public HostProcess(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>The variable's value, empty when it is not set.</summary>
        public string GetEnvironmentString(string name)
        {
            return Environment.GetEnvironmentVariable(name) ?? "";
        }
    }

    public static class EnvironmentServiceHostExtensions
    {
        public static HostProcess GetHostProcess(this IEnvironmentService environment, string name)
        {
            return new HostProcess(name);
        }
    }

    /// <summary>The program the project service belongs to: its environment (from the service locator).</summary>
    public class ProjectApplication
    {
        public IEnvironmentService GetEnvironment()
        {
            return QB.Infrastructure.ServiceLocator.GetService<IEnvironmentService>();
        }
    }
}

namespace QB.Core.Controllers
{
    /// <summary>The program's services (the service locator); a missing one throws.</summary>
    public static class ApplicationServices
    {
        public static T GetRequiredService<T>() where T : class
        {
            T service = QB.Infrastructure.ServiceLocator.GetService<T>();
            if (service == null)
                throw new InvalidOperationException("未注册服务：" + typeof(T).Name);
            return service;
        }
    }

    /// <summary>The labour prices (人工单价) an export prices with: name → price.</summary>
    public static class LabourPriceController
    {
        public static Dictionary<string, decimal> Items { get; } = new Dictionary<string, decimal>();

        /// <summary>No labour price is set.</summary>
        public static void ResetDefaultItems(ProjectApplication application)
        {
            Items.Clear();
        }

        /// <summary>Reads "name=price" lines (GB2312); a missing file leaves the prices as they are.</summary>
        public static void LoadFromFile(string path)
        {
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path, Encoding.GetEncoding("GB2312")))
            {
                int at = line.IndexOf('=');
                decimal price;
                if (at > 0 && decimal.TryParse(line.Substring(at + 1).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out price))
                    Items[line.Substring(0, at).Trim()] = price;
            }
        }
    }

    /// <summary>The program's settings (appSettings of its config file), with a default when one is missing or unreadable.</summary>
    public static class HelperSettings
    {
        public static bool GetSettingValue_bool_Default(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : defaultValue;
        }

        public static int GetSettingValue_Int_Default(string key, int defaultValue)
        {
            int value;
            return int.TryParse(ConfigurationManager.AppSettings[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static double GetSettingValue_double_Default(string key, double defaultValue)
        {
            double value;
            return double.TryParse(ConfigurationManager.AppSettings[key], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }

    /// <summary>A report file the preview made.</summary>
    public class PreviewReport
    {
        public string FilePath { get; set; }
    }

    /// <summary>The reports the preview made (their files), which an HTML export writes.</summary>
    public static class PreviewController
    {
        public static List<PreviewReport> PreviewReports { get; } = new List<PreviewReport>();
    }

    /// <summary>The program's files an export carries along.</summary>
    public static class HelperApp
    {
        /// <summary>The program's own file.</summary>
        public static string findapp()
        {
            return (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(HelperApp).Assembly).Location;
        }

        /// <summary>The resource files (images, styles, scripts) of folder source are copied into target.</summary>
        public static void CopyRes(string source, string target)
        {
            if (!Directory.Exists(source))
                return;
            Directory.CreateDirectory(target);
            string[] kinds = { ".png", ".jpg", ".gif", ".bmp", ".css", ".js" };
            foreach (string file in Directory.GetFiles(source).Where(f => kinds.Contains(Path.GetExtension(f).ToLowerInvariant())))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
        }
    }

    /// <summary>
    /// Writes an HTML export: each report file is copied into the folder and index.htm links them
    /// under the project's name (and the zb file it was checked against).
    /// </summary>
    public class ExportEngine
    {
        private readonly List<string> _reports;
        private readonly ProjectService _projectService;
        private readonly string _app;

        public ExportEngine(List<string> reports, ProjectService projectService, string app)
        {
            _reports = reports;
            _projectService = projectService;
            _app = app;
        }

        /// <summary>Prices use the rates (费率).</summary>
        public bool userate { get; set; } = true;

        public void Export(ExportBGTemplate setting, string zbpath, string rootDir, TemplateController templates)
        {
            Export(setting, zbpath, rootDir, templates, true, null);
        }

        /// <summary>
        /// withIndex writes index.htm; www, when given, is a folder whose files go along (the 清单
        /// layout's web files).
        /// </summary>
        public void Export(ExportBGTemplate setting, string zbpath, string rootDir, TemplateController templates, bool withIndex, string www)
        {
            Directory.CreateDirectory(rootDir);
            var written = new List<string>();
            foreach (string report in _reports.Where(File.Exists))
            {
                string target = Path.Combine(rootDir, Path.GetFileName(report));
                if (!string.Equals(Path.GetFullPath(report), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
                    File.Copy(report, target, true);
                written.Add(Path.GetFileName(report));
            }
            if (!string.IsNullOrEmpty(www) && Directory.Exists(www))
                foreach (string file in Directory.GetFiles(www))
                    File.Copy(file, Path.Combine(rootDir, Path.GetFileName(file)), true);
            if (!withIndex)
                return;
            string name = _projectService.Project?.Name ?? "";
            var sb = new StringBuilder();
            sb.Append("<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html;charset=utf-8\" />\r\n<title>")
              .Append(Html(name)).Append("</title>\r\n</head>\r\n<body>\r\n<h1>")
              .Append(Html(name)).Append("</h1>\r\n<p>招标文件：")
              .Append(Html(Path.GetFileName(zbpath ?? ""))).Append("</p>\r\n<ul>\r\n");
            foreach (string file in written)
                sb.Append("<li><a href=\"").Append(Html(file)).Append("\">").Append(Html(file)).Append("</a></li>\r\n");
            sb.Append("</ul>\r\n</body>\r\n</html>\r\n");
            File.WriteAllText(Path.Combine(rootDir, "index.htm"), sb.ToString(), Encoding.UTF8);
        }

        private static string Html(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }

    /// <summary>Writes a zip of the given files (by their names) and the directories added.</summary>
    public class ZipUpdate
    {
        private readonly string _fileName;
        private readonly string _password;
        private readonly string[] _files;
        private readonly List<string> _directories = new List<string>();

        public ZipUpdate(string fileName, string password, string[] files)
        {
            _fileName = fileName;
            _password = password;
            _files = files;
        }

        public void AddDirectory(string name)
        {
            _directories.Add(name.TrimEnd('/', '\\') + "/");
        }

        /// <summary>Creates or replaces the zip; files that do not exist (or are the zip itself) are left out.</summary>
        public void Commit()
        {
            string full = Path.GetFullPath(_fileName);
            using (var zip = new ZipOutputStream(File.Create(_fileName)))
            {
                if (!string.IsNullOrEmpty(_password))
                    zip.Password = _password;
                foreach (string directory in _directories)
                    zip.PutNextEntry(new ZipEntry(directory));
                foreach (string file in _files.Where(f => !string.IsNullOrEmpty(f) && File.Exists(f) && !string.Equals(Path.GetFullPath(f), full, StringComparison.OrdinalIgnoreCase)).Distinct())
                {
                    zip.PutNextEntry(new ZipEntry(Path.GetFileName(file)) { DateTime = File.GetLastWriteTime(file) });
                    using (FileStream source = File.OpenRead(file))
                        source.CopyTo(zip);
                }
            }
        }
    }
}

namespace QB.Core.Controllers.Reporting
{
    /// <summary>The logo and summary text a project's reports carry.</summary>
    public class ProjectSummary
    {
        public byte[] logo { get; set; }
        public string Summary { get; set; }
    }

    public partial class ReportController
    {
        /// <summary>The company logo the reports carry (none until set).</summary>
        public byte[] Logo { get; set; }

        /// <summary>The project's report summary: the logo and the names of its reports.</summary>
        public ProjectSummary CreateProjectSummary(DocumentProject project)
        {
            return new ProjectSummary
            {
                logo = Logo,
                Summary = Report == null ? null : string.Join("、", Report.Select(r => r.EvaluationName).Distinct()),
            };
        }
    }
}
